// Localization: Localize picks the language column (forced or the system's), TextLocalize shows an
// id's text through its Modify format.
using System.Globalization;
using System.Reflection;
using Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests
{
	/// <summary>
	/// The object stays inactive until forceLanguage is set, so Localize's activation callbacks
	/// already see the forced value. With reset on, the static language field is emptied first, so
	/// a choice from an earlier test or instance is not carried over.
	/// </summary>
	static Localize AddLocalize(SystemLanguage force, bool reset = true)
	{
		if (reset)
		{
			// The second instance in the system-language test skips this, so it sees the language
			// the first instance already stored.
			typeof(Localize).GetField("language", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
		}
		var go = new GameObject("Localize");
		go.SetActive(false);
		var localize = go.AddComponent<Localize>();
		localize.forceLanguage = force;
		go.SetActive(true);
		return localize;
	}

	static Text AddLabel(string name, string id)
	{
		var go = new GameObject(name);
		var text = go.AddComponent<Text>();
		// defaultId is a serialized field, so it is set by reflection as a scene would hold it.
		Host.Set(go.AddComponent<TextLocalize>(), "defaultId", id);
		return text;
	}

	/// <summary>
	/// The third case expects the Japanese text under English, so an id with no text in the forced
	/// column falls back to the Japanese one.
	/// </summary>
	[Theory]
	[InlineData(SystemLanguage.English, "ChallengeListTitle", "Challenges")]
	[InlineData(SystemLanguage.Japanese, "ChallengeListTitle", "無茶ぶり一覧")]
	[InlineData(SystemLanguage.English, "ReviewTitle", "レビュー")]
	public void AForcedLanguageShowsItsColumnOrElseTheJapaneseText(SystemLanguage force, string id, string expected)
	{
		Host.Begin();
		AddLocalize(force);
		var label = AddLabel("Label", id);
		Host.Frames(1);
		Assert.Equal(expected, label.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void WithoutAForcedLanguageTheSystemLanguageHoldsForEveryInstance()
	{
		Host.Begin();
		var culture = CultureInfo.CurrentUICulture;
		try
		{
			// With an en-US culture and no forced language, the first instance stores English in
			// the static field. The second instance forces Japanese but was added without a reset,
			// so it still answers in English.
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
			var first = AddLocalize(SystemLanguage.Unknown);
			var second = AddLocalize(SystemLanguage.Japanese, false);
			Assert.Equal("Challenges", first.GetText(GoogleFu.Localize.rowIds.ChallengeListTitle));
			Assert.Equal("Challenges", second.GetText("ChallengeListTitle"));
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void TheHeaderShowsTheExperienceThroughTheLabelsFormat()
	{
		Host.Begin();
		Host.Add<GameData>("GameData", "GameData");
		AddLocalize(SystemLanguage.English);
		var header = new GameObject("Header");
		var label = AddLabel("expLabel", "HeaderExp");
		label.transform.SetParent(header.transform);
		header.AddComponent<HeaderExpLabel>();
		Host.Frames(1);
		Assert.Equal("0 BP", label.text);
		// The label changes straight after EarnExperience with no frame step, so the header
		// follows the experience as it changes.
		GameData.SharedInstance.player.EarnExperience(120);
		Assert.Equal("120 BP", label.text);
		Assert.Empty(Engine.Exceptions);
	}
}
