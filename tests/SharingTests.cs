// Sharing: the SNS dialog, the share buttons and their rewards, the SNS drop items, the campaign tweet.
using System;
using System.IO;
using System.Linq;
using Models;
using UnityEngine;
using UnityEngine.UI;
using Views;
using Xunit;

public class SharingTests
{
	static readonly string[] Buttons = { "Twitter", "Facebook", "Line" };

	/// <summary>The Main scene past its tutorials on a small screen, with the share status set and
	/// a SocialServiceReporter on each share button of the SNS dialog prefab.</summary>
	static void Main(bool share)
	{
		Host.Begin();
		Engine.SetScreen(36, 64, 160f);
		MainScene.Build(skipTutorials: true);
		// The share status comes from the remote ad entry RemoteAdShare.
		MainScene.SetRemoteAd("RemoteAdShare", share);
		var prefab = Resources.Load<GameObject>("Prefabs/SnsDialog");
		foreach (var name in Buttons)
		{
			// Each share button of the prefab gets a reporter keyed by its own name before any
			// dialog is opened, so every opened copy carries one.
			Host.Set(prefab.transform.Find("Background/" + name).gameObject.AddComponent<LightGameFramework.SocialServiceReporter>(), "snsKey", name);
		}
		Host.Frames(3);
	}

	static SnsDialog OpenDialog()
	{
		UnityEngine.Object.FindObjectOfType<SnsButton>().OnClick();
		// 15 frames let the dialog open before it is looked up under the dialog canvas.
		Host.Frames(15);
		return MainScene.DialogCanvas.GetComponentInChildren<SnsDialog>();
	}

	/// <summary>Runs the action and returns what it wrote to the log.</summary>
	static string Log(Action action)
	{
		var old = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		Engine.Logging = true;
		// Logging and the console are restored in finally even if the action throws.
		try { action(); }
		finally { Engine.Logging = false; Console.SetOut(old); }
		return log.ToString();
	}

	static SNSButton Button(SnsDialog dialog, string name)
	{
		// Inactive buttons are included because the Line button is hidden during stage fever;
		// Single fails if the name is missing or repeated.
		return dialog.GetComponentsInChildren<SNSButton>(true).Single(b => b.name == name);
	}

	[Theory]
	[InlineData("Twitter", true, "投稿完了\nTwitterに投稿しました\n[OK]")]
	[InlineData("Facebook", true, "投稿完了\nFacebookに投稿しました\n[OK]")]
	[InlineData("Line", false, "送信完了\nLINEに送りました\n[OK]")]
	public void SnsDialogPostsAStageTextWithTheScreenshotEndsStageFeverAndAddsTheSnsCards(string name, bool fever, string result)
	{
		Main(share: true);
		if (fever) MainScene.Player.StageFever = true;
		var dialog = OpenDialog();
		var button = Button(dialog, name);
		// The six candidate texts SnsStageRandom01 to SnsStageRandom06; the button's message must
		// be one of them.
		var texts = Enumerable.Range(1, 6).Select(i => Localize.SharedInstance.GetText("SnsStageRandom0" + i)).ToArray();
		Assert.Contains(button.message, texts);
		Assert.NotNull(button.texture);
		Assert.Same(button.texture, Host.Get<Image>(dialog, "image").sprite.texture);
		Assert.True(button.gameObject.activeSelf);
		// With the share status on, the Line button is shown only when stage fever is off.
		Assert.Equal(!fever, Button(dialog, "Line").gameObject.activeSelf);
		// No SNS collection row is held before the post, so the final check shows that the post
		// adds all of them.
		var sns = GoogleFu.Collection.Instance.GetCollection(CollectionCondition.Sns).ToArray();
		Assert.DoesNotContain(sns, MainScene.Player.IsAddCollection);

		var log = Log(button.OnClick);

		if (name == "Twitter") Assert.Equal((button.message, button.texture), AndroidTwitterManager.instance.Posts.Single());
		if (name == "Facebook") Assert.Equal((button.message, button.texture), SPFacebook.instance.Posts.Single());
		// Line opens a URL with the URL-escaped message instead of posting through a manager.
		if (name == "Line") Assert.Equal("http://line.me/R/msg/text/?" + WWW.EscapeURL(button.message), Engine.OpenedUrls.Single());
		// The result message: Localization.csv's texts in its first language column.
		Assert.Contains(result, log);
		// The post ends stage fever, and CanFever is set only where stage fever was on.
		Assert.False(MainScene.Player.StageFever);
		Assert.Equal(fever, MainScene.Player.CanFever);
		Assert.All(sns, row => Assert.True(MainScene.Player.IsAddCollection(row)));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void WithoutTheShareStatusLineStaysAndAPostLeavesStageFever()
	{
		Main(share: false);
		MainScene.Player.StageFever = true;
		var dialog = OpenDialog();
		// Without the share status, the Line button stays shown even during stage fever.
		Assert.True(Button(dialog, "Line").gameObject.activeSelf);
		Button(dialog, "Twitter").OnClick();
		// Here the post leaves stage fever on and CanFever off, and no drop item is on the stage.
		Assert.True(MainScene.Player.StageFever);
		Assert.False(MainScene.Player.CanFever);
		Assert.Null(MainScene.Stage.GetComponentInChildren<SnsDropItem>());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheStagesDropItemAnimatesOpensItsDialogAndAPostAllowsFever()
	{
		Main(share: true);
		var item = MainScene.Stage.GetComponentInChildren<SnsDropItem>();
		var row = GoogleFu.SnsItems.Instance.Rows[0];
		Assert.Same(row, item.Row);
		var image = Host.Get<Image>(item, "image");
		var frames = new System.Collections.Generic.List<string>();
		// The loop takes a frame after each sample and records the sprite name only when it
		// changes, giving the sequence of animation frames.
		for (int i = 0; i < 60; i++, Host.Frames(1))
		{
			if (frames.LastOrDefault() != image.sprite.name) frames.Add(image.sprite.name);
		}
		Assert.True(image.enabled);
		Assert.True(item.transform.position.z > -2.1f);
		// The frames run 1, 2, 3 and back down: a back-and-forth cycle.
		Assert.Equal(new[] { "snsitem01_1", "snsitem01_2", "snsitem01_3", "snsitem01_2", "snsitem01_1", "snsitem01_2" }, frames.Take(6));

		item.OnClick();
		Host.Frames(15);
		// Clicking removes the item and opens its dialog, which shows the row's localized text and
		// its post image.
		Assert.True(item == null);
		var dialog = MainScene.DialogCanvas.GetComponentInChildren<SnsDropItemDialog>();
		var twitter = dialog.GetComponentInChildren<TwitterButton>();
		Assert.Equal(Localize.SharedInstance.GetText(row._snslocalizeid), twitter.message);
		Assert.Equal(row._postimagename, Host.Get<Image>(dialog, "image").sprite.name);

		twitter.OnClick();
		Host.Frames(15);
		// The post allows fever and closes the dialog.
		Assert.Equal((twitter.message, twitter.texture), AndroidTwitterManager.instance.Posts.Single());
		Assert.True(MainScene.Player.CanFever);
		Assert.True(dialog == null);
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>
	/// For stage 2, clearCount 1 and 7 both pick row 1; clearCount 0 places no drop item.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 1)]
	[InlineData(7, 2, 1)]
	[InlineData(0, 2, -1)]
	public void TheDropItemIsTheRowOfTheStageAndClearLoop(int clearCount, int stage, int expectedRow)
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		MainScene.SetRemoteAd("RemoteAdShare", true);
		Host.Set(MainScene.Player, "clearCount", clearCount);
		Host.Set(MainScene.Player, "stage", stage);
		Host.Frames(2);
		var item = MainScene.Stage.GetComponentInChildren<SnsDropItem>();
		// Assert.Same with null on both sides covers the case with no item.
		Assert.Same(expectedRow < 0 ? null : GoogleFu.SnsItems.Instance.Rows[expectedRow], item == null ? null : item.Row);
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheWorkOrderScreensCampaignButtonTweetsTheCampaignTextWhenTheCampaignRuns(bool campaign)
	{
		Main(share: false);
		MainScene.SetRemoteAd("RemoteAdCampaignAndroid", campaign);
		MainScene.Tagged<AffaireButton>("FooterAffaire").OnClick();
		Host.Frames(2);
		// Inactive objects are included, so the button is found even when the campaign is off and
		// it is hidden.
		var button = UnityEngine.Object.FindObjectOfType<Controllers.Affaire>().GetComponentsInChildren<TwitterButton>(true).Single();
		Assert.Equal(campaign, button.gameObject.activeInHierarchy);
		if (campaign)
		{
			button.OnClick();
			// The campaign tweet carries the SnsCampaign text and no texture.
			Assert.Equal((Localize.SharedInstance.GetText("SnsCampaign"), (Texture2D)null), AndroidTwitterManager.instance.Posts.Single());
		}
		Assert.Empty(Engine.Exceptions);
	}
}
