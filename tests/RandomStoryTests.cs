/*
 * Runs the Main scene's random story panel through the engine's frame loop and checks when a story
 * is picked, how it is typed and when the panel hides. Each test starts from Scene, which builds
 * the scene past the tutorials on a chosen stage and parks the panel's Group at y 190; a showing
 * story slides it to 0, and it returns to 190 when the story ends or is stopped. Picked stories
 * are read from the player's private stories list. Each story's expected lines come from the table
 * type whose name the story carries, created by reflection. Thresholds come from the stage's
 * StoryRandom row and its clear sales amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GoogleFu;
using Models;
using V = Views;
using C = Controllers;

public class RandomStoryTests
{
	/// <summary>
	/// One frame at 30 fps, passed to StepSeconds so time moves in these steps.
	/// </summary>
	const float Frame = 1f / 30f;

	/// <summary>The Main scene on a stage, past the tutorials, with the story panel where the scene holds it: off screen (y 190).</summary>
	static Player Scene(int stage = 1)
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		Host.Set(MainScene.Player, "stage", stage);
		// Set before the first frame, so the panel starts off screen.
		Group.anchoredPosition = new Vector2(0f, 190f);
		Engine.StepSeconds(1f, Frame);
		return MainScene.Player;
	}

	static Transform Panel { get { return MainScene.Tagged<V.RandomStory>("RandomStory").transform.Find("Group"); } }
	static RectTransform Group { get { return (RectTransform)Panel; } }
	static T Part<T>(string name) where T : Component { return Panel.Find(name).GetComponent<T>(); }
	static List<string> Seen(Player player) { return Host.Get<List<string>>(player, "stories"); }

	/// <summary>The lines of a picked story, read from its table.</summary>
	static IGoogleFuRow[] Lines(string story)
	{
		// A story name such as Stage1_2 names a table type in Stage1_1's assembly. It is created
		// with its non-public constructor, and each name in its rowNames gives one row.
		var type = typeof(Stage1_1).Assembly.GetType("GoogleFu." + story);
		var db = (IGoogleFuDB)Activator.CreateInstance(type, true);
		return ((string[])type.GetField("rowNames").GetValue(db)).Select(db.GetGenRow).ToArray();
	}

	static string Name(string face)
	{
		// The face sprite's name is the row id in StoryStaffNames, whose localize id gives the
		// shown name.
		return Localize.SharedInstance.GetText(StoryStaffNames.Instance.GetRow(face)._localizeid);
	}

	[Fact]
	public void PassingAThresholdPicksAnUnseenStoryAndTypesItsLines()
	{
		var player = Scene();
		// 13 sales pass stage 1's first threshold.
		player.SalesAmount = 13;
		Engine.StepSeconds(0.4f, Frame);
		var story = Assert.Single(Seen(player));
		Assert.StartsWith("Stage1_", story);
		Assert.Equal(0f, Group.anchoredPosition.y);
		var lines = Lines(story);
		var text = Part<Text>("Text");
		var left = Part<Image>("LeftFace");
		var right = Part<Image>("RightFace");
		Assert.True(text.text.Length > 0 && lines[0].GetStringData("text").StartsWith(text.text));
		Assert.Equal(lines[0].GetStringData("leftimagename"), left.sprite.name);
		Assert.Equal(lines[0].GetStringData("rightimagename"), right.sprite.name);
		Assert.Equal(Name(left.sprite.name), Part<Text>("LeftName").text);
		Assert.Equal(Name(right.sprite.name), Part<Text>("RightName").text);
		Assert.Equal(Color.white, left.color);
		// The speaking side is white; the other is dimmed to half grey.
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), right.color);

		// Typed at 0.1 s a character, then held at least 2 s; the next line lights the right side.
		Engine.StepSeconds(lines[0].GetStringData("text").Length * 0.1f + 1.5f, Frame);
		Assert.Equal(lines[0].GetStringData("text"), text.text);
		Engine.StepSeconds(1f, Frame);
		Assert.True(lines[1].GetStringData("text").StartsWith(text.text));
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), left.color);
		Assert.Equal(Color.white, right.color);

		// Four seconds per line covers typing and holding every remaining line; the panel then
		// goes back to y 190.
		Engine.StepSeconds(lines.Length * 4f, Frame);
		Assert.Equal(lines.Last().GetStringData("text"), text.text);
		Assert.Equal(190f, Group.anchoredPosition.y);
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(6)]
	public void StoriesAppearAtEvenlySpreadThresholdsUpToTheShowCount(int stage)
	{
		var player = Scene(stage);
		var row = StoryRandom.Instance.Rows[stage - 1];
		var clear = player.CurrentStageData._clearsalesamount;
		for (int n = 1; n <= row._showcount; n++)
		{
			// threshold = ceil(clear * n / (showcount + 1)). For example, clear 100 with showcount
			// 3 gives 25, 50 and 75.
			var threshold = (int)Math.Ceiling(clear * n / (row._showcount + 1.0));
			// One below the threshold, no new story is picked.
			player.SalesAmount = threshold - 1;
			Engine.StepSeconds(0.5f, Frame);
			Assert.Equal(n - 1, Seen(player).Count);
			// The pick draws one story a frame until it finds an unseen one.
			player.SalesAmount = threshold;
			Engine.StepSeconds(2f, Frame);
			Assert.Equal(n, Seen(player).Count);
		}
		// Up to one below the clear amount, no story beyond the show count appears.
		player.SalesAmount = clear - 1;
		Engine.StepSeconds(0.5f, Frame);
		Assert.Equal(row._showcount, Seen(player).Count);
		// Names run from Stage{stage}_1 to Stage{stage}_{amount}; the character class reads amount
		// as a single digit.
		Assert.All(Seen(player), name => Assert.Matches("^Stage" + stage + "_[1-" + row._amount + "]$", name));
		Assert.Equal(row._showcount, Seen(player).Distinct().Count());
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData("dialog")]
	[InlineData("screen")]
	public void DialogsAndScreensPauseTheStoryUntilTheyClose(string kind)
	{
		var player = Scene();
		player.SalesAmount = 13;
		Engine.StepSeconds(0.5f, Frame);
		var text = Part<Text>("Text");
		// Either a ChallengeCancel dialog loaded from Resources under the dialog canvas, or the
		// work-order screen opened from the footer.
		var dialog = kind == "dialog" ? UnityEngine.Object.Instantiate(Resources.Load<V.ChallengeCancel>("Prefabs/ChallengeCancel")) : null;
		if (dialog != null) dialog.transform.SetParent(MainScene.DialogCanvas, false);
		else MainScene.Tagged<V.AffaireButton>("FooterAffaire").OnClick();
		Host.Frames(2);
		var typed = text.text;
		// Three seconds with it open add no typed text.
		Engine.StepSeconds(3f, Frame);
		Assert.Equal(typed, text.text);

		if (dialog != null) dialog.OnCancel();
		else UnityEngine.Object.FindObjectOfType<C.Affaire>().OnCloseClick();
		Engine.StepSeconds(1f, Frame);
		// After it closes, typing continues within a second.
		Assert.True(text.text.Length > typed.Length);
		Assert.Null(UnityEngine.Object.FindObjectOfType<V.DialogBase>());
		Assert.Null(UnityEngine.Object.FindObjectOfType<C.Affaire>());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FeverStopsTheStoryAndNoneShowsDuringFeverOrWhileTheEndingChoiceShows()
	{
		var player = Scene();
		player.SalesAmount = 13;
		Engine.StepSeconds(0.5f, Frame);
		var text = Part<Text>("Text");
		// CanFever plus the boss click starts fever, which takes the panel off screen.
		player.CanFever = true;
		MainScene.Stage.OnBossClick();
		Engine.StepSeconds(0.5f, Frame);
		var typed = text.text;
		Assert.Equal(190f, Group.anchoredPosition.y);

		// During fever the next story is picked (and marked seen) but not shown.
		player.SalesAmount = 25;
		Engine.StepSeconds(1f, Frame);
		Assert.Equal(2, Seen(player).Count);
		Assert.Equal(typed, text.text);
		Assert.Equal(190f, Group.anchoredPosition.y);

		// Fever ends; with the ending choice open, passing 38 sales picks nothing and the count
		// stays at 2.
		player.Fever = false;
		var ending = UnityEngine.Object.Instantiate(Resources.Load<V.EndingSelect>("Prefabs/EndingSelect"));
		ending.transform.SetParent(MainScene.DialogCanvas, false);
		Host.Frames(2);
		player.SalesAmount = 38;
		Engine.StepSeconds(1f, Frame);
		Assert.Equal(2, Seen(player).Count);
		Assert.Equal(190f, Group.anchoredPosition.y);
		Assert.Empty(Engine.Exceptions);
	}
}
