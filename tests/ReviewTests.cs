// The review prompt: Review after a main story, the review button, the locked card's review button, and
// the result views' review reminder (LightGameReviewReminder with ResultViewController).
using System;
using System.Linq;
using Models;
using UnityEngine;
using Views;
using Xunit;

public class ReviewTests
{
	/// <summary>
	/// The store link uses the package from GAME_PACKAGE_NAME, or a default name when it is unset.
	/// </summary>
	static readonly string Store = "market://details?id=" + (Environment.GetEnvironmentVariable("GAME_PACKAGE_NAME") ?? "com.example.game");

	/// <summary>
	/// Collection01 is the card checked as granted by a rating.
	/// </summary>
	static GoogleFu.CollectionRow Rating { get { return GoogleFu.Collection.rowIds.Collection01.GetRow(); } }

	/// <summary>
	/// The open popup sets Block on the interstitial; answering clears it.
	/// </summary>
	static bool Block { get { return MainScene.Tagged<Ad.Interstitial>("Interstitial").Block; } }

	static void Main(int stage)
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		Host.Set(MainScene.Player, "stage", stage);
		Host.Frames(3);
	}

	/// <summary>Plays a main story to its end: types the line, taps Next, waits for the fade to black.</summary>
	static void FinishMainStory()
	{
		var story = MainScene.Tagged<Controllers.MainStory>("MainStory");
		// Plays MainStoryStage02: OnClick completes the typing, OnNext ends it, and 2 s cover the
		// fade to black.
		story.Play(typeof(GoogleFu.MainStoryStage02));
		Host.Frames(2);
		story.OnClick();
		Host.Frames(10);
		story.OnNext();
		Engine.StepSeconds(2f);
		Assert.False(story.IsPlaying);
	}

	[Theory]
	[InlineData(AndroidDialogResult.RATED)]
	[InlineData(AndroidDialogResult.REMIND)]
	[InlineData(AndroidDialogResult.DECLINED)]
	public void AfterAMainStoryTheRatePopupAsksAndEachAnswerTakesEffect(AndroidDialogResult answer)
	{
		// Stage 3 is the first stage where a finished story asks; stage 2 does not.
		Main(stage: 3);
		FinishMainStory();
		var popup = AndroidRateUsPopUp.Current;
		var t = Localize.SharedInstance;
		// Compared in the order title, message, url, yes, later, no.
		Assert.Equal(new[] { t.GetText("ReviewTitle"), t.GetText("ReviewDescription"), Store, t.GetText("ReviewYes_android"), t.GetText("ReviewNo_android"), t.GetText("ReviewDecline_android") },
			new[] { popup.title, popup.message, popup.url, popup.yes, popup.later, popup.no });
		Assert.True(Block);

		AndroidRateUsPopUp.Answer(answer);
		Assert.False(Block);
		// Only RATED grants the card. REMIND leaves REVIEW_KEY unset, so the next finished story
		// asks again; the other answers set it and stop the popup.
		Assert.Equal(answer == AndroidDialogResult.RATED, MainScene.Player.IsAddCollection(Rating));
		Assert.Equal(answer != AndroidDialogResult.REMIND, PlayerPrefs.HasKey("REVIEW_KEY"));

		FinishMainStory();
		Assert.Equal(answer == AndroidDialogResult.REMIND, AndroidRateUsPopUp.Current != null);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BeforeStageThreeOrAClearNoPopupFollowsAMainStory()
	{
		Main(stage: 2);
		FinishMainStory();
		Assert.Null(AndroidRateUsPopUp.Current);
		Assert.False(Block);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheReviewButtonAndTheFirstLockedCardsReviewButtonShowThePopup()
	{
		Main(stage: 1);
		// The review button opens the popup with no frame step.
		UnityEngine.Object.FindObjectOfType<ReviewButton>().OnClick();
		Assert.Equal(Store, AndroidRateUsPopUp.Current.url);
		AndroidRateUsPopUp.Answer(AndroidDialogResult.REMIND);

		UnityEngine.Object.FindObjectOfType<BlackcardButton>().OnClick();
		Host.Frames(2);
		// Opens the card list and taps the locked Collection01 card; 15 frames let its lock dialog
		// open with the review button showing.
		UnityEngine.Object.FindObjectsOfType<CollectionListItem>().Single(i => i.Row == Rating).OnClick();
		Host.Frames(15);
		var dialog = UnityEngine.Object.FindObjectOfType<CollectionLockDialog>();
		Assert.True(Host.Get<GameObject>(dialog, "reviewObj").activeSelf);
		dialog.OnReviewClick();
		AndroidRateUsPopUp.Answer(AndroidDialogResult.RATED);
		Host.Frames(15);
		// Unity's == reports a destroyed object as null, which Assert.Null would not see.
		Assert.True(dialog == null);
		Assert.True(MainScene.Player.IsAddCollection(Rating));
		Assert.Empty(Engine.Exceptions);
	}

	// ---- the result views' review reminder ----

	/// <summary>A result view (inactive until shown): ResultViewController with its score label and the
	/// reminder with delays 2 (first), 3 (after later) and 4 (after rated or never), no wait.</summary>
	static GameObject ResultView(float minScore = 0f)
	{
		// Inactive so no component runs until the view is first shown; its serialized fields are
		// set first.
		var view = new GameObject("ResultView");
		view.SetActive(false);
		Host.Set(view.AddComponent<ResultViewController>(), "scoreLabel", Host.Add<UILabel>("Score"));
		var reminder = view.AddComponent<LightGameReviewReminder>();
		Host.Set(reminder, "minScore", minScore);
		// No wait, so a due popup opens within the two frames of one showing.
		Host.Set(reminder, "waitTime", 0f);
		Host.Set(reminder, "initialDelay", 2);
		Host.Set(reminder, "remindDelay", 3);
		Host.Set(reminder, "neverAgainDelay", 4);
		return view;
	}

	/// <summary>Shows the result view with the score until the popup opens; the number of views it took.</summary>
	static int ViewsUntilPopup(GameObject view, double score = 10)
	{
		// Up to 10 showings; returns the showing that opened the popup, or 0 if none did.
		for (int views = 1; views <= 10; views++)
		{
			// The score is set before each activation, formatted with one decimal.
			view.GetComponent<ResultViewController>().SetScore(score, "{0:0.0}");
			view.SetActive(true);
			Host.Frames(2);
			view.SetActive(false);
			if (AndroidRateUsPopUp.Current != null) return views;
		}
		return 0;
	}

	[Theory]
	[InlineData(AndroidDialogResult.RATED, "Rate", 4)]
	[InlineData(AndroidDialogResult.REMIND, "Later", 3)]
	[InlineData(AndroidDialogResult.DECLINED, "Never", 4)]
	public void TheReminderAsksAfterTheDelayOfTheLastAnswer(AndroidDialogResult answer, string state, int delay)
	{
		Host.Begin();
		var view = ResultView();
		// initialDelay 2, so the second showing asks.
		Assert.Equal(2, ViewsUntilPopup(view));
		Assert.Equal(Store, AndroidRateUsPopUp.Current.url);
		var popup = AndroidRateUsPopUp.Current;
		// The texts are Localization.csv's in its first language column.
		Assert.Equal(new[] { "レビューのお願い", "楽しんでいただけたらレビューをお願いします", "レビューする", "あとで", "今後表示しない" },
			new[] { popup.title, popup.message, popup.yes, popup.later, popup.no });
		AndroidRateUsPopUp.Answer(answer);
		// The answer is stored as Rate, Later or Never, and the count is reset to 0.
		Assert.Equal(state, PlayerPrefs.GetString("ReviewReminder_PreviousResult"));
		Assert.Equal(0, PlayerPrefs.GetInt("ReviewReminder_TimesSinceReviewReminder"));

		// The next ask waits the delay for that answer: 3 after Later, 4 after Rate or Never.
		Assert.Equal(delay, ViewsUntilPopup(view));
		// Answering again closes the popup so it does not outlive the test.
		AndroidRateUsPopUp.Answer(AndroidDialogResult.REMIND);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheReminderSkipsScoresBelowMinScoreAndKeepsItsCountAcrossRestarts()
	{
		Host.Begin();
		var view = ResultView(minScore: 5f);
		// 4.94 is below minScore 5: ten showings ask nothing and add nothing to the count. The
		// label shows 4.9 under the culture Begin set.
		Assert.Equal(0, ViewsUntilPopup(view, 4.94));
		Assert.Equal(4.9.ToString("0.0"), Host.Get<UILabel>(view.GetComponent<ResultViewController>(), "scoreLabel").text);
		Assert.Equal(0, PlayerPrefs.GetInt("ReviewReminder_TimesSinceReviewReminder"));
		// A score of 5 meets minScore and is counted once, short of the initial delay of 2.
		view.GetComponent<ResultViewController>().SetScore(5, "{0:0.0}");
		view.SetActive(true);
		Host.Frames(2);
		Assert.Null(AndroidRateUsPopUp.Current);

		// A restart keeps PlayerPrefs, so the count of 1 carries over and the first showing after
		// it asks.
		Host.Restart();
		Assert.Equal(1, ViewsUntilPopup(ResultView(minScore: 5f), 5));
		AndroidRateUsPopUp.Answer(AndroidDialogResult.RATED);
		Assert.Empty(Engine.Exceptions);
	}
}
