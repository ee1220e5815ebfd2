/*
 * The fever tests drive the Main scene through the fifty-fever timer that offers a fever, the boss
 * click that takes it, the stage fever that follows a main story, the first-time fever tutorial,
 * and a stage change in the middle of a fever. Each test builds a fresh scene with Host.Begin and
 * MainScene.Build, steps simulated time in thirtieth-of-a-second frames, and ends by checking that
 * Engine.Exceptions is empty. The timers count on the real clock, so the tests move a timer's
 * saved start back instead of stepping through the whole wait.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GoogleFu;
using Models;
using V = Views;
using C = Controllers;

public class FeverTests
{
	const float Frame = 1f / 30f;

	/// <summary>
	/// The game constants are read from the first row of the Constants table.
	/// </summary>
	static ConstantsRow Constants { get { return GoogleFu.Constants.Instance.Rows[0]; } }

	/// <summary>Backdates a timer as if it had been started seconds ago (through its saved form).</summary>
	static void Backdate(RecoverTimer timer, double seconds)
	{
		// Backdating by the timer's full length leaves nothing remaining. Backdating by the length
		// minus 4.9 leaves 4.9 seconds.
		timer.Binary = (DateTime.Now - TimeSpan.FromSeconds(seconds)).ToBinary();
	}

	[Fact]
	public void FiftyFeverTimerOffersFeverAndABossClickRunsIt()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		var player = MainScene.Player;
		Engine.StepSeconds(2f, Frame);
		var stage = MainScene.Stage;
		var headLight = stage.transform.Find("HeadLight").gameObject;
		Assert.False(player.CanFever);
		Assert.False(headLight.activeSelf);

		Backdate(player.FiftyFeverTimer, Constants._fiftyfevertime);
		// 1.1 s of frames is enough for the scene to notice the expired timer, offer the fever,
		// light the head light and play BossShine.
		Engine.StepSeconds(1.1f, Frame);
		Assert.True(player.CanFever);
		Assert.True(headLight.activeSelf);
		Assert.True(MainScene.Se("BossShine").IsPlaying);

		stage.OnBossClick();
		Assert.True(player.Fever);
		Assert.False(player.CanFever);
		var before = MainScene.Staff.Length;
		Engine.StepSeconds(1.1f, Frame);
		// Twenty fever logos exist shortly after the fever starts, and all of them are gone about
		// 7.6 s in.
		Assert.Equal(20, UnityEngine.Object.FindObjectsOfType<V.FeverLogo>().Length);
		Assert.NotNull(GameObject.Find("FeverLight/FeverLight(Clone)"));
		// The clock animation runs at 10 / fevertime. For example, a fever time of 20 gives a
		// speed of 0.5.
		Assert.Equal(10f / Constants._fevertime, stage.transform.Find("FeverClockPost/FeverClock(Clone)").GetComponent<Animator>().speed);
		Assert.True(MainScene.Bgm("Fever").IsPlaying);
		Assert.False(MainScene.Bgm("Stage1_2").IsPlaying);
		var balloon = stage.transform.Find("Boss/Balloon").GetComponent<Image>();
		Assert.True(balloon.enabled);
		Assert.Equal("feverpresident01", balloon.sprite.name);
		// One staff every 0.1 s (and the frames between), all walking at the fever speed.
		Assert.InRange(MainScene.Staff.Length - before, 7, 11);
		Engine.StepSeconds(0.5f, Frame);
		Assert.All(MainScene.Staff, s => Assert.Equal(2f, s.GetComponent<NavMeshAgent>().speed));
		Engine.StepSeconds(6f, Frame);
		Assert.Equal(50, MainScene.Staff.Length);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<V.FeverLogo>());

		// 1.1 + 0.5 + 6 = 7.6 s have passed since the click, so this brings the total to fevertime
		// + 0.1, just past the end of the fever.
		Engine.StepSeconds(Constants._fevertime - 7.5f, Frame);
		Assert.False(player.Fever);
		Assert.Null(stage.transform.Find("FeverClockPost/FeverClock(Clone)"));
		Assert.Null(GameObject.Find("FeverLight/FeverLight(Clone)"));
		Assert.True(MainScene.Bgm("Stage1_2").IsPlaying);
		// Ending the fever leaves the fifty-fever timer restarted, with between the full time and
		// the full time minus 60 s remaining.
		Assert.InRange(player.FiftyFeverTimer.Remain.TotalSeconds, Constants._fiftyfevertime - 60, Constants._fiftyfevertime);
		Engine.StepSeconds(1.1f, Frame);
		Assert.False(MainScene.Bgm("Fever").IsPlaying);
		Assert.Equal(50, MainScene.Staff.Length);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void StageFeverAfterAMainStoryCountsDownInTheBalloonAndEnds()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		MainScene.SetRemoteAd("RemoteAdShare", true);
		var player = MainScene.Player;
		Engine.StepSeconds(1f, Frame);
		var balloon = GameObject.Find("FeverBalloon").transform.Find("Image").gameObject;
		var text = balloon.transform.Find("Text").GetComponent<Text>();
		Assert.False(balloon.activeSelf);

		var story = MainScene.Tagged<C.MainStory>("MainStory");
		story.Play(typeof(MainStoryStage01));
		Engine.StepSeconds(6f, Frame);
		story.OnNext();
		Engine.StepSeconds(1.5f, Frame);
		Assert.True(player.StageFever);
		Assert.True(balloon.activeSelf);
		// After 1.5 s of fever the balloon shows whole seconds left, one or two below the stage
		// fever time.
		Assert.InRange(int.Parse(text.text), (int)Constants._stagefevertime - 2, (int)Constants._stagefevertime - 1);

		// The timers run on the real clock: backdated, the balloon shows what is left, then the watcher ends it.
		Backdate(player.StageFeverTimer, Constants._stagefevertime - 4.9);
		Engine.StepSeconds(1.1f, Frame);
		// 4.9 seconds left shows as "4", so the balloon drops the fraction.
		Assert.Equal("4", text.text);
		Backdate(player.StageFeverTimer, Constants._stagefevertime);
		Host.Frames(2);
		Assert.False(player.StageFever);
		Assert.False(balloon.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FeverTutorialShowsTheFirstTimeFeverCanStartAndIsRecorded()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		var player = MainScene.Player;
		player.tutorialFever = false;
		Engine.StepSeconds(2f, Frame);
		var tutorial = UnityEngine.Object.FindObjectOfType<V.TutorialFever>();
		var background = tutorial.transform.Find("Background").gameObject;
		Assert.False(background.activeSelf);

		Backdate(player.FiftyFeverTimer, Constants._fiftyfevertime);
		// Polls for up to 90 frames (three seconds) for the tutorial slide to appear once the
		// timer has run out.
		for (int i = 0; i < 90 && !background.activeSelf; i++) Host.Frames(1, Frame);
		Assert.True(background.activeSelf);
		// A tap on the slide finishes the typing line.
		tutorial.OnClick();
		Engine.StepSeconds(0.2f, Frame);
		Assert.Equal(Localize.SharedInstance.GetText(GoogleFu.Localize.rowIds.TutorialFever), tutorial.text.text);
		tutorial.OnClose();
		Engine.StepSeconds(0.1f, Frame);
		// Unity's bool conversion is false for a destroyed object, so this checks that closing the
		// tutorial destroyed it.
		Assert.False(tutorial);
		Assert.True(player.tutorialFever);
		Assert.True(ES2.Load<bool>("savedata?tag=tutorialFever"));

		Host.Restart();
		MainScene.Build();
		// The saved flag survives the restart, so the tutorial is not shown again.
		Assert.True(MainScene.Player.tutorialFever);
		Engine.StepSeconds(0.5f, Frame);
		Assert.Null(UnityEngine.Object.FindObjectOfType<V.TutorialFever>());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void OnlyAnOfferedFeverStartsItLastsTheFeverTimeAndTheOfferWaitsForTheNextTimer()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		var player = MainScene.Player;
		Engine.StepSeconds(2f, Frame);
		MainScene.Stage.OnBossClick();
		// Without an offer, a boss click does not start a fever.
		Assert.False(player.Fever);

		Backdate(player.FiftyFeverTimer, Constants._fiftyfevertime);
		Engine.StepSeconds(1.1f, Frame);
		MainScene.Stage.OnBossClick();
		// Still in fever 0.2 s before the fever time and over 0.1 s after it, so the fever lasts
		// the fever time.
		Engine.StepSeconds(Constants._fevertime - 0.2f, Frame);
		Assert.True(player.Fever);
		Engine.StepSeconds(0.3f, Frame);
		Assert.False(player.Fever);
		// The watcher started the timer again when the fever was taken: no offer until it is over.
		Engine.StepSeconds(2f, Frame);
		Assert.False(player.CanFever);
		Backdate(player.FiftyFeverTimer, Constants._fiftyfevertime);
		Engine.StepSeconds(1.1f, Frame);
		Assert.True(player.CanFever);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AStageChangeEndsARunningFever()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		var player = MainScene.Player;
		Engine.StepSeconds(1f, Frame);
		// Setting CanFever directly skips the fifty-fever timer.
		player.CanFever = true;
		MainScene.Stage.OnBossClick();
		Engine.StepSeconds(1f, Frame);

		player.SalesAmount = player.CurrentStageData._clearsalesamount;
		Engine.StepSeconds(1.5f, Frame);
		Assert.Equal(2, player.Stage);
		Assert.False(player.Fever);
		Assert.Null(GameObject.Find("FeverLight/FeverLight(Clone)"));
		// Waiting out a whole fever time after the stage change shows that no leftover fever
		// brings back its music, and that the staff walk at speed 1 instead of the fever's 2.
		Engine.StepSeconds(Constants._fevertime, Frame);
		Assert.False(MainScene.Bgm("Fever").IsPlaying);
		Assert.Equal("Stage02(Clone)", MainScene.Stage.name);
		Assert.All(MainScene.Staff, s => Assert.Equal(1f, s.GetComponent<NavMeshAgent>().speed));
		Assert.Empty(Engine.Exceptions);
	}
}
