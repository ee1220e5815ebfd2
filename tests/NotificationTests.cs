// Local notifications scheduled on pause and cancelled on resume (Notification), and the stage views
// tracked through analytics (StageManager).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NotificationTests
{
	/// <summary>
	/// Paired by index with Days. Day 0 stands for the six-hour reminder (6 * 3600 = 21600 s); the
	/// others are days * 86400, e.g. 3 gives 259200 s.
	/// </summary>
	static readonly string[] Reminders = { "NotificationSixHour", "NotificationThreeDays", "NotificationSevenDays", "NotificationFourTeenDays", "NotificationThirtyDays" };
	static readonly int[] Days = { 0, 3, 7, 14, 30 };

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PauseSchedulesTheRemindersAndTheRunningFeverTimerAndResumeCancelsThem(bool feverTimerRuns)
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		var timer = MainScene.Player.FiftyFeverTimer;
		// 100 seconds into the fifty-fever wait, or past its end.
		timer.Binary = DateTime.Now.AddSeconds(feverTimerRuns ? -100 : -100000).ToBinary();
		// Frames let the scene start and see the moved timer before the pause.
		Host.Frames(3);

		Engine.Pause(true);

		var scheduled = AndroidNotificationManager.instance.Scheduled;
		var t = Localize.SharedInstance;
		Assert.Equal(Reminders.Select(t.GetText), scheduled.Take(5).Select(n => n.message));
		Assert.Equal(Days.Select(d => d == 0 ? 6 * 3600 : d * 86400), scheduled.Take(5).Select(n => n.seconds));
		// Every scheduled notification shares a single title.
		Assert.Single(scheduled.Select(n => n.title).Distinct());
		Assert.Equal(feverTimerRuns ? 6 : 5, scheduled.Count);
		if (feverTimerRuns)
		{
			Assert.Equal(t.GetText("NotificationFiftyFever"), scheduled[5].message);
			// The fever wait minus the 100 seconds already gone, with a few seconds of slack for
			// rounding and for the time between setting the timer and pausing.
			Assert.InRange(scheduled[5].seconds, (int)GoogleFu.Constants.Instance.Rows[0]._fiftyfevertime - 102, (int)GoogleFu.Constants.Instance.Rows[0]._fiftyfevertime - 99);
		}

		Engine.Pause(false);
		// Resuming cancels the reminders and the fever notice.
		Assert.Empty(AndroidNotificationManager.instance.Scheduled);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EachLoadedStageTracksItsView()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		Host.Set(MainScene.Player, "stage", 2);
		Host.Frames(2);
		var screens = UnityEngine.Object.FindObjectOfType<GoogleAnalytics>().Analytics.Screens;
		Assert.Equal(new[] { "Stage2" }, screens);

		// Sales reaching the clear amount move the player on a stage; 1.5 s lets the next stage
		// load and report Stage3.
		MainScene.Player.SalesAmount = MainScene.Player.CurrentStageData._clearsalesamount;
		Engine.StepSeconds(1.5f);
		Assert.Equal(new[] { "Stage2", "Stage3" }, screens);
		Assert.Empty(Engine.Exceptions);
	}
}
