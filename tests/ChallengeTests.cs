// The boss's challenge (the footer's ChallengeButton -> ChallengeManager.Show: a chain of dialogs under
// the manager) and the recovery of spent orders (GameData's recovery coroutine, Player.CheckTimer, the
// ChallengeRecovery dialog with its purchase and video).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Xunit;
using V = Views;
using Fu = GoogleFu;

public class ChallengeTests
{
	/// <summary>Dice as the host throws them: every Random draw returns `value` (0..1).</summary>
	sealed class FixedRoll : System.Random
	{
		readonly double value;
		public FixedRoll(double value) { this.value = value; }
		protected override double Sample() { return value; }
	}

	static void Roll(double value)
	{
		// Swaps UnityEngine.Random's private static generator through reflection. Rolls used: 0.5
		// and 0.8 succeed at the 80 Confirm shows, 0.81 fails, and 0.99 still succeeds while the
		// tutorial is unfinished.
		typeof(UnityEngine.Random).GetField("generator", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new FixedRoll(value));
	}

	/// <summary>
	/// Seconds for one spent order to come back, from the first Constants row.
	/// </summary>
	static int Period { get { return Fu.Constants.Instance.Rows[0]._challengerecoverytime; } }

	static Models.Player Scene(bool tutorial = true, int stage = 1)
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		var p = MainScene.Player;
		p.tutorial = tutorial;
		Host.Set(p, "stage", stage);
		// Two seconds of 1/30 s steps let the boot's ads appear; all of them are then dismissed so
		// no ad stays open during the dialogs.
		Engine.StepSeconds(2f, 1f / 30f);
		foreach (var ad in MainScene.Tagged<Ad.Interstitial>("Interstitial").GetComponentsInChildren<Ad.AutoDestroyInterstitial>()) ad.Dismiss();
		return p;
	}

	static V.ChallengeButton Button { get { return UnityEngine.Object.FindObjectOfType<V.ChallengeButton>(); } }

	/// <summary>Steps until the manager shows a dialog T and it has opened (its buttons usable).</summary>
	static T Dialog<T>() where T : V.DialogBase
	{
		T dialog = null;
		// At most 300 steps of 1/30 s, 10 s of game time, before the NotNull assert fails; the
		// extra 0.5 s lets the dialog finish opening.
		for (int i = 0; i < 300 && dialog == null; i++)
		{
			Engine.Step(1f / 30f);
			dialog = MainScene.ChallengeManager.GetComponentInChildren<T>();
		}
		Assert.NotNull(dialog);
		Engine.StepSeconds(0.5f, 1f / 30f);
		Assert.True(Running);
		return dialog;
	}

	/// <summary>The whole run darkens the screen and pauses random stories.</summary>
	static bool Running
	{
		get
		{
			// Both must hold: the Black overlay is active and RandomStory's private pause flag is
			// set.
			return MainScene.ChallengeManager.transform.Find("Black").gameObject.activeSelf
				&& Host.Get<bool>(MainScene.Tagged<V.RandomStory>("RandomStory"), "pause");
		}
	}

	static void Press(Action press)
	{
		press();
		// 0.4 s lets the pressed dialog close and the next one start.
		Engine.StepSeconds(0.4f, 1f / 30f);
	}

	static string Label(Component dialog, string child)
	{
		return dialog.transform.Find("Background/" + child).GetComponent<Text>().text;
	}

	static void Confirm()
	{
		var confirm = Dialog<V.ChallengeConfirm>();
		Assert.Equal("80", Label(confirm, "SuccessLabel"));
		Press(confirm.OnOk);
		var manufacture = Dialog<V.ChallengeManufacture>();
		// The manufacture dialog takes two presses: the first shows the staff line from the first
		// Challenge row, the second moves on.
		Press(manufacture.OnOk);
		Assert.Equal(Localize.SharedInstance.GetText(Fu.Challenge.Instance.Rows[0]._stafflocalizeid), Label(manufacture, "StaffLabel"));
		Press(manufacture.OnOk);
	}

	[Theory]
	[InlineData(true, false, 0.5)]
	[InlineData(true, true, 0.8)]
	[InlineData(false, false, 0.99)]
	public void ASucceededChallengePaysItsRowOrTheTutorialReward(bool tutorial, bool doubleBp, double roll)
	{
		var p = Scene(tutorial);
		p.DoubleEarnExperience = doubleBp;
		var bp = p.Experience;
		var sales = p.SalesAmount;
		Button.OnClick();
		var start = Dialog<V.ChallengeStart>();
		// Three orders remain at the start; Cancel is usable only once the tutorial is done, and
		// OK spends one, leaving 2 with Count2 shown.
		Assert.Equal("3", Label(start, "remainLabel"));
		Assert.Equal(tutorial, start.transform.Find("Background/Cancel").GetComponent<Button>().interactable);
		Press(start.OnOk);
		Assert.Equal(2, p.OrderOfTheBoss);
		Assert.True(Button.transform.Find("Count2").gameObject.activeSelf);
		Roll(roll);
		Confirm();
		var succeed = Dialog<V.ChallengeSucceed>();
		Press(succeed.OnOk);
		Host.Frames(2);
		Assert.False(Running);
		var row = Fu.Challenge.Instance.Rows[0];
		var constants = Fu.Constants.Instance.Rows[0];
		// Tutorial done: the row's succeed experience, doubled when DoubleEarnExperience is set
		// (10 would give 20), and its succeed sales; otherwise the tutorial amounts from
		// Constants.
		Assert.Equal(bp + (tutorial ? row._succeedexperience * (doubleBp ? 2 : 1) : constants._tutorialearnexperience), p.Experience);
		Assert.Equal(sales + (tutorial ? row._succeedsales : constants._tutorialearnsalesamount), p.SalesAmount);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AFailedChallengeRaisesItsTierAndTheStageGoesBankrupt()
	{
		var p = Scene(stage: 2);
		p.CanFever = true;
		MainScene.Stage.OnBossClick();
		var bp = p.Experience;
		Button.OnClick();
		Press(Dialog<V.ChallengeStart>().OnOk);
		// 0.81 is above the 80 percent shown by Confirm, so this challenge fails.
		Roll(0.81);
		Confirm();
		var failed = Dialog<V.ChallengeFailed>();
		// The fever ends while the dialog has faded the stage music out: only the fever music fades.
		Engine.StepSeconds(Fu.Constants.Instance.Rows[0]._fevertime, 1f / 30f);
		Assert.False(p.Fever || MainScene.Bgm("Fever").IsPlaying);
		var row = Fu.Challenge.Instance.Rows[0];
		Assert.Equal(Localize.SharedInstance.GetText(row._failedlocalizeid), Label(failed, "CauseLabel"));
		// The failed dialog takes two presses: the first shows NextLabel, the second ends the run.
		Press(failed.OnOk);
		Assert.True(failed.transform.Find("Background/NextLabel").gameObject.activeSelf);
		Press(failed.OnOk);
		Engine.StepSeconds(2f, 1f / 30f);
		// After the failure the challenge moves to the row's second percentage, the stage falls
		// back from 2 to 1 with one repeat, and the bonus experience comes from Stage row 1.
		Assert.Equal(row._percentages[1], p.GetRandomChallenge().Percentage);
		Assert.Equal(1, p.Stage);
		Assert.Equal(1, p.Repeat);
		Assert.Equal(bp + Fu.Stage.Instance.Rows[1]._bankruptbonusexperience, p.Experience);
		Assert.Equal("Stage01(Clone)", MainScene.Stage.name);
		Assert.Equal(190f, Host.Get<RectTransform>(MainScene.Tagged<V.RandomStory>("RandomStory"), "group").anchoredPosition.y);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void CancellingAtTheStartKeepsTheOrderAndACancelledConfirmSpendsIt()
	{
		var p = Scene();
		var bp = p.Experience;
		Button.OnClick();
		Press(Dialog<V.ChallengeStart>().OnCancel);
		Assert.False(Running);
		Assert.Equal(3, p.OrderOfTheBoss);

		Button.OnClick();
		Press(Dialog<V.ChallengeStart>().OnOk);
		Press(Dialog<V.ChallengeConfirm>().OnCancel);
		// On ChallengeCancel, Cancel returns to the confirm dialog and OK ends the run; the order
		// spent at the start stays spent, no experience is paid and the first percentage remains.
		Press(Dialog<V.ChallengeCancel>().OnCancel);
		Press(Dialog<V.ChallengeConfirm>().OnCancel);
		Press(Dialog<V.ChallengeCancel>().OnOk);
		Host.Frames(2);
		Assert.False(Running);
		Assert.Null(MainScene.ChallengeManager.GetComponentInChildren<V.DialogBase>());
		Assert.Equal(2, p.OrderOfTheBoss);
		Assert.Equal(bp, p.Experience);
		Assert.Equal(Fu.Challenge.Instance.Rows[0]._percentages[0], p.GetRandomChallenge().Percentage);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void OrdersStayWithinZeroToThreeAndTheButtonShowsThem()
	{
		var p = Scene();
		foreach (var set in new[] { 4, 3, 2, 1, 0, -1 })
		{
			// The setter clamps to 0..3, so 4 reads 3 and -1 reads 0; only the Count child
			// matching the value is shown, none at 0, where the image is challenge_zero.
			p.OrderOfTheBoss = set;
			var left = Math.Max(0, Math.Min(3, set));
			Assert.Equal(left, p.OrderOfTheBoss);
			Assert.Equal(left == 0 ? "challenge_zero" : "challenge_normal", Button.transform.Find("Image").GetComponent<Image>().sprite.name);
			for (int n = 1; n <= 3; n++)
			{
				Assert.Equal(n == left, Button.transform.Find("Count" + n).gameObject.activeSelf);
			}
		}
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SpentOrdersComeBackOnePerPeriodAndARestartCatchesUp()
	{
		var p = Scene();
		p.OrderOfTheBoss = 1;
		Host.Frames(1);
		var timer = p.orderOfTheBossRecoverTimer;
		// Lowering the count starts the timer with a full period left, within 5 s of slack.
		Assert.InRange(timer.Remain.TotalSeconds, Period - 5, Period);
		// Moving the start back one period makes it due; two frames add an order and restart the
		// timer, and at 3 the timer stops.
		timer.Binary = DateTime.Now.AddSeconds(-Period).ToBinary();
		Host.Frames(2);
		Assert.Equal(2, p.OrderOfTheBoss);
		Assert.InRange(timer.Remain.TotalSeconds, Period - 5, Period);
		timer.Binary = DateTime.Now.AddSeconds(-Period).ToBinary();
		Host.Frames(2);
		Assert.Equal(3, p.OrderOfTheBoss);
		Assert.False(timer.IsValid);

		p.OrderOfTheBoss = 0;
		Host.Frames(1);
		// With 0 orders and the timer 2.5 periods back, a pause and restart catch up two whole
		// periods: 2 orders and half a period left.
		p.orderOfTheBossRecoverTimer.Binary = DateTime.Now.AddSeconds(-2.5 * Period).ToBinary();
		Engine.Pause(true);
		Host.Restart();
		MainScene.Build();
		p = MainScene.Player;
		Assert.Equal(2, p.OrderOfTheBoss);
		Assert.InRange(p.orderOfTheBossRecoverTimer.Remain.TotalSeconds, 0.5 * Period - 5, 0.5 * Period);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ACatchUpThatLandsOnThreeStopsTheTimerSoTheNextOrderTakesAFullPeriod()
	{
		var p = Scene();
		p.OrderOfTheBoss = 1;
		Host.Frames(1);
		p.orderOfTheBossRecoverTimer.Binary = DateTime.Now.AddSeconds(-2.5 * Period).ToBinary();
		// Unpausing catches up too: 1 plus 2.5 periods would pass 3, so the count stops at 3 with
		// the timer stopped, and lowering to 2 then starts a full period.
		Engine.Pause(false);
		Assert.Equal(3, p.OrderOfTheBoss);
		p.OrderOfTheBoss = 2;
		Host.Frames(1);
		Assert.InRange(p.orderOfTheBossRecoverTimer.Remain.TotalSeconds, Period - 5, Period);
		Assert.Empty(Engine.Exceptions);
	}

	static V.ChallengeRecovery Recovery(Models.Player p)
	{
		// The video ad is allowed remotely and the orders set to 0, so the challenge button opens
		// the recovery dialog.
		MainScene.SetRemoteAd("RemoteAdVideo", true);
		p.OrderOfTheBoss = 0;
		Button.OnClick();
		return Dialog<V.ChallengeRecovery>();
	}

	[Fact]
	public void WithNoOrdersLeftTheRecoveryDialogCountsDownAndAWatchedVideoAddsOneThenCoolsDown()
	{
		var p = Scene();
		p.OrderOfTheBoss = 0;
		Host.Frames(1);
		// 600.9 s left reads 10 and a second less reads 9, so the label shows whole minutes
		// rounded down.
		p.orderOfTheBossRecoverTimer.Binary = DateTime.Now.AddSeconds(600.9 - Period).ToBinary();
		var dialog = Recovery(p);
		Assert.Equal("10", Label(dialog, "RecoverLabel"));
		p.orderOfTheBossRecoverTimer.Binary = DateTime.FromBinary(p.orderOfTheBossRecoverTimer.Binary).AddSeconds(-1).ToBinary();
		Engine.StepSeconds(1f, 1f / 30f);
		Assert.Equal("9", Label(dialog, "RecoverLabel"));
		Press(dialog.OnVideo);
		Host.Frames(2);
		Assert.Equal(1, p.OrderOfTheBoss);
		Assert.False(Running);

		dialog = Recovery(p);
		var video = dialog.transform.Find("Background/Video").GetComponent<Button>();
		// The next time, the video button stays disabled until videoRecoverTimer, moved back by
		// the Constants' video recover time, is due; then it is usable and the timer stopped, and
		// closing adds nothing.
		Assert.False(video.interactable);
		Engine.StepSeconds(1f, 1f / 30f);
		Assert.False(video.interactable);
		p.videoRecoverTimer.Binary = DateTime.Now.AddSeconds(-Fu.Constants.Instance.Rows[0]._videorecovertime).ToBinary();
		Host.Frames(2);
		Assert.True(video.interactable);
		Assert.False(p.videoRecoverTimer.IsValid);
		Press(dialog.OnClose);
		Host.Frames(2);
		Assert.False(Running);
		Assert.Equal(0, p.OrderOfTheBoss);
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData("purchase", 0)]
	[InlineData("skipped video", 0)]
	[InlineData("video error", 1)]
	public void UnpaidPurchaseAndSkippedVideoAddNothingAndAVideoErrorsFallbackAddsOne(string answer, int orders)
	{
		var p = Scene();
		// The purchase is never paid and a skipped video adds nothing; a failed video opens a
		// Google interstitial instead, and closing it adds one order; Block ends cleared in every
		// case.
		Advertisement.result = answer == "video error" ? ShowResult.Failed : ShowResult.Skipped;
		var dialog = Recovery(p);
		Press(answer == "purchase" ? (Action)dialog.OnPurchase : dialog.OnVideo);
		Host.Frames(2);
		var fallback = UnityEngine.Object.FindObjectOfType<Miveno.GoogleAds.GoogleAdsInterstitialAd>();
		Assert.Equal(answer == "video error", fallback != null);
		if (fallback != null) fallback.Close();
		Host.Frames(2);
		Assert.Equal(orders, p.OrderOfTheBoss);
		Assert.False(MainScene.Tagged<Ad.Interstitial>("Interstitial").Block);
		Assert.Empty(Engine.Exceptions);
	}
}
