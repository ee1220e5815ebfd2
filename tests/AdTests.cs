// Ads: the Boot scene's Interstitial (start, resume and between-screen ads, blocking), the icon ads the
// screens hide, PercentageAd, the app-wall button, and the video ad request on the Unity Ads stand-in.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Models;
using Xunit;
using V = Views;
using C = Controllers;

public class AdTests
{
	static Ad.Interstitial Interstitial { get { return MainScene.Tagged<Ad.Interstitial>("Interstitial"); } }

	/// <summary>The newest ad under the Interstitial (destroyed ones go at the end of the frame).</summary>
	static Ad.AutoDestroyInterstitial Latest()
	{
		var t = Interstitial.transform;
		// Ads are kept as children of the Interstitial's transform, and the last child counts as
		// the newest; with no children the result is null.
		return t.childCount == 0 ? null : t.GetChild(t.childCount - 1).GetComponent<Ad.AutoDestroyInterstitial>();
	}

	/// <summary>Runs a request and a frame; the name of the ad it created, or null.</summary>
	static string Created(Action request)
	{
		var before = Latest();
		request();
		Host.Frames(1);
		var after = Latest();
		// If the request added no ad, the last child is the same object as before and the result
		// is null; otherwise it is the new ad's name, for example movePrefab(Clone).
		return after == before ? null : after.name;
	}

	static void Resume()
	{
		// A pause followed by an unpause stands for leaving and returning to the app; the resume
		// tests count each such pair as one resume.
		Engine.Pause(true);
		Engine.Pause(false);
	}

	/// <summary>A between-screen request a minute after the last one closed.</summary>
	static void MoveLater()
	{
		// Moving lastTime 1.5 minutes back puts the last close beyond the once-a-minute limit, so
		// only the player's own conditions decide.
		Host.Set(Interstitial, "lastTime", DateTime.Now.AddMinutes(-1.5));
		Interstitial.Show();
	}

	/// <summary>The Main scene after a boot with a saved player (the Boot scene's ads start with the save).</summary>
	static void Start(bool tutorialDone = true)
	{
		Host.Begin();
		var saved = new Player();
		saved.tutorial = tutorialDone;
		// The player is saved before the scene is built so the boot finds a saved player; prologue
		// and a clearCount of 1 are set afterwards on the live player.
		saved.Save();
		MainScene.Build(tutorialDone);
		MainScene.Player.prologue = true;
		Host.Set(MainScene.Player, "clearCount", 1);
	}

	[Fact]
	public void AnAdAtStartAndBetweenScreensWhileTheScreensHideTheIcons()
	{
		Start();
		Host.Frames(1);
		Assert.Equal("startPrefab(Clone)", Latest().name);
		Latest().Dismiss();
		var icons = MainScene.Tagged<Ad.IconManager>("IconManager");
		icons.Show();

		// Opening the Affaire screen creates no ad but hides the icons; closing it after lastTime
		// is moved back creates the move ad, shows the icons again and removes the screen.
		Assert.Null(Created(() => MainScene.Tagged<V.AffaireButton>("FooterAffaire").OnClick()));
		Assert.False(icons.Visible);
		Host.Set(Interstitial, "lastTime", DateTime.Now.AddMinutes(-1.5));
		Assert.Equal("movePrefab(Clone)", Created(() => UnityEngine.Object.FindObjectOfType<C.Affaire>().OnCloseClick()));
		Assert.True(icons.Visible);
		Assert.Null(UnityEngine.Object.FindObjectOfType<C.Affaire>());
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void StartAndEveryFifthResumeShowAnAdOnceTheTutorialIsDone(bool tutorialDone)
	{
		Start(tutorialDone);
		var start = Latest()?.name;
		// Eleven resumes, each followed by a frame: with the tutorial done, ads come on the 1st,
		// 6th and 11th, every fifth after the first, and the newest is a restore ad; without the
		// tutorial none come.
		var resumes = Enumerable.Range(1, 11).Where(i => Created(Resume) != null).ToArray();
		Assert.Equal(tutorialDone ? "startPrefab(Clone)" : null, start);
		Assert.Equal(tutorialDone ? new[] { 1, 6, 11 } : new int[0], resumes);
		Assert.Equal(tutorialDone ? "restorePrefab(Clone)" : null, Latest()?.name);
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>
	/// Rows traced: stage 1 with one clear shows; stage 4 shows with no clears and exactly half the
	/// sales; stage 3 shows only above half; stage 2 does not show even above half; an unfinished
	/// tutorial blocks it at stage 4 with a clear.
	/// </summary>
	[Theory]
	[InlineData(true, 1, 0, 1, true)]
	[InlineData(true, 4, 0, 0, true)]
	[InlineData(true, 3, 1, 0, true)]
	[InlineData(true, 3, 0, 0, false)]
	[InlineData(true, 2, 1, 0, false)]
	[InlineData(false, 4, 1, 1, false)]
	public void BetweenScreensOnlyWhenThePlayerAllowsIt(bool tutorialDone, int stage, int overHalf, int clears, bool shown)
	{
		Start(tutorialDone);
		Host.Frames(1);
		var player = MainScene.Player;
		Host.Set(player, "clearCount", clears);
		Host.Set(player, "stage", stage);
		// Half the stage's clear amount, rounded down by integer division, plus overHalf: with
		// 1001 that is 500 or 501.
		Host.Set(player, "salesAmount", player.CurrentStageData._clearsalesamount / 2 + overHalf);
		Assert.Equal(shown, Created(MoveLater) == "movePrefab(Clone)");
	}

	[Fact]
	public void BetweenScreensAtMostOnceAMinuteAndAnUnshownAdHoldsTheNext()
	{
		Start();
		Host.Frames(1);
		// Right after the start ad, a request without lastTime moved back gives no ad.
		Assert.Null(Created(Interstitial.Show));
		// A resume and a between-screen request in one frame leave a single ad, the restore one.
		var restore = Created(() => { Resume(); MoveLater(); });
		Assert.Equal("restorePrefab(Clone)", restore);
		Assert.Equal(1, Interstitial.transform.childCount);

		var shown = Latest();
		// A later move request replaces the open restore ad: the old one compares equal to null
		// afterwards and one child remains.
		Assert.Equal("movePrefab(Clone)", Created(MoveLater));
		Assert.True(shown == null);
		Assert.Equal(1, Interstitial.transform.childCount);
		Latest().Dismiss();
		Host.Frames(1);
		Assert.Null(Created(Interstitial.Show));
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void NoAdWhileAPurchaseOrTheReviewIsOpenNorTheOneRightAfter(bool review)
	{
		Start();
		Host.Frames(1);
		Interstitial.Block = true;
		Assert.Null(Created(Resume));
		Assert.Null(Created(MoveLater));
		// Answering the review pop-up, or finishing the purchase flow from the Affaire screen,
		// clears Block; the first request afterwards still gives no ad and only the second does.
		if (review)
		{
			MainScene.Tagged<Review>("Review").Show();
			AndroidRateUsPopUp.Answer(AndroidDialogResult.REMIND);
		}
		else
		{
			MainScene.Tagged<V.AffaireButton>("FooterAffaire").OnClick();
			Host.Frames(1);
			UnityEngine.Object.FindObjectOfType<C.Affaire>().OnBuyClick();
			Host.Frames(1);
			UnityEngine.Object.FindObjectOfType<V.InAppPurchaseListItem>().OnClick();
		}
		Assert.False(Interstitial.Block);
		Assert.Null(Created(MoveLater));
		Assert.Equal("movePrefab(Clone)", Created(MoveLater));
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PercentageAdActivatesGoogleOrZucks(bool forceZucks)
	{
		var googleSeen = false;
		for (int seed = 0; seed < 10; seed++)
		{
			Host.Begin();
			var ad = new GameObject("PercentageAd");
			ad.SetActive(false);
			var google = new GameObject("Google");
			var zucks = new GameObject("Zucks");
			google.SetActive(false);
			zucks.SetActive(false);
			var percentage = ad.AddComponent<PercentageAd>();
			Host.Set(percentage, "google", google);
			Host.Set(percentage, "zucksAndroid", zucks);
			Host.Set(percentage, "androidForceZucks", forceZucks);
			Engine.SeedRandom(seed);
			// The expected pick is drawn with the same seed and the seed is set again before
			// activation, so PercentageAd's first draw sees the same value: Google below 50 unless
			// Zucks is forced.
			var expectGoogle = !forceZucks && UnityEngine.Random.Range(0f, 100f) < 50;
			Engine.SeedRandom(seed);
			ad.SetActive(true);
			Host.Frames(1);
			Assert.Equal(expectGoogle, google.activeSelf);
			Assert.Equal(!expectGoogle, zucks.activeSelf);
			googleSeen |= expectGoogle;
		}
		// Over seeds 0 to 9 at least one seed must pick Google unless Zucks is forced.
		Assert.Equal(!forceZucks, googleSeen);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void WallButtonShowsItsImageWhenTheRemoteWallAllowsAndOpensTheAppWall(bool allowed)
	{
		Start();
		MainScene.SetRemoteAd("RemoteAdWall", allowed);
		var wall = UnityEngine.Object.FindObjectOfType<V.WallButton>();
		var image = wall.transform.Find("Image").gameObject;
		image.SetActive(!allowed);
		Host.Frames(2);
		Assert.Equal(allowed, image.activeSelf);
		wall.OnClick();
		Assert.True(MainScene.Tagged<AppList>("AppList").Visible);
		Assert.Empty(Engine.Exceptions);
	}

	// ---- video ads ----

	static void Network(string gameId)
	{
		var go = new GameObject("UnityAdsNetwork");
		go.SetActive(false);
		// The GameObject is inactive while the component is added and its settings assigned, so
		// the gameId is in place before activation starts the component.
		go.AddComponent<UnityAdsNetwork>().androidSettings = new UnityAdsNetwork.Settings { gameId = gameId };
		go.SetActive(true);
	}

	/// <summary>What the listeners of a request log, read from the log.</summary>
	static string Logged(Action start, float seconds)
	{
		var output = Console.Out;
		var log = new StringWriter();
		// Console output is captured while engine logging is on, and both are restored in finally
		// even if start throws.
		Console.SetOut(log);
		Engine.Logging = true;
		try
		{
			start();
			Engine.StepSeconds(seconds, 0.05f);
		}
		finally
		{
			Engine.Logging = false;
			Console.SetOut(output);
		}
		// The last line beginning with UnityAds: wins; Trim drops a trailing carriage return; no
		// such line gives null.
		return log.ToString().Split('\n').LastOrDefault(l => l.StartsWith("UnityAds:"))?.Trim();
	}

	[Fact]
	public void VideoAdButtonAndTheExampleShowAVideoAndReportItsEnd()
	{
		Host.Begin();
		Network("1234");
		var button = Host.Add<VideoAdButton>("VideoAdButton");
		Assert.Equal("UnityAds: completed=True, skipped=False, error=", Logged(button.OnClick, 0.2f));
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<UnityAdsRequest>());
		Host.Add<UnityAdsExample>("UnityAdsExample");
		Advertisement.result = ShowResult.Skipped;
		// A GUI click at (20, 20) presses the example's button; with result Skipped the log
		// reports a skip, and the two shows add up to 2.
		Assert.Equal("UnityAds: completed=False, skipped=True, error=", Logged(() => Engine.GuiClick = new Vector2(20f, 20f), 0.2f));
		Assert.Equal(2, Advertisement.showCount);
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(true, ShowResult.Finished, 0.2f, "completed")]
	[InlineData(true, ShowResult.Skipped, 0.2f, "skipped")]
	[InlineData(true, ShowResult.Failed, 0.2f, "error")]
	[InlineData(false, ShowResult.Finished, 4.5f, null)]
	[InlineData(false, ShowResult.Finished, 5.5f, "error")]
	public void ARequestWaitsAboutFiveSecondsForAnAdAndReportsHowItEnded(bool ready, ShowResult result, float seconds, string end)
	{
		Host.Begin();
		Network("1234");
		Advertisement.available = ready;
		Advertisement.result = result;
		UnityAdsRequest.CloseEventArgs closed = null;
		UnityAdsRequest.Create("video").onClose += (sender, e) => closed = e;
		Engine.StepSeconds(seconds, 0.05f);
		// The close arguments map to completed, skipped, error (text Ad Error) or ?, and to null
		// when no close came; with no ad ready, 4.5 s gives no close and the request remains, 5.5
		// s closes with an error.
		Assert.Equal(end, closed == null ? null : closed.isCompleted ? "completed" : closed.isSkipped ? "skipped" : closed.error == "Ad Error" ? "error" : "?");
		Assert.Equal(end == null, UnityEngine.Object.FindObjectOfType<UnityAdsRequest>() != null);
		Assert.Equal(ready ? 1 : 0, Advertisement.showCount);
	}

	[Theory]
	[InlineData("1234", true)]
	[InlineData("", false)]
	public void TheNetworkInitializesTheAdsFromItsSettingsAndRefusesEmptyOnes(string gameId, bool initialized)
	{
		Host.Begin();
		Network(gameId);
		Assert.Equal(initialized, Advertisement.isInitialized);
		Assert.Equal(initialized ? gameId : null, Advertisement.gameId);
		// An empty gameId leaves the ads uninitialised and records one exception whose message
		// starts with Invalid Settings.
		Assert.Equal(initialized ? 0 : 1, Engine.Exceptions.Count(e => e.Message.StartsWith("Invalid Settings")));
	}
}
