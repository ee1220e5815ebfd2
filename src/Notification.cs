/*
 * Schedules local reminder notifications while the app is paused and cancels them all on resume.
 * Five fixed reminders are scheduled from parallel arrays of localized text ids and delays in
 * seconds. A further reminder is added when the player's fever timer still has time left.
 * Android's notification manager delivers them.
 */
using UnityEngine;

public class Notification : MonoBehaviour {
  void Awake() {
  }

  void OnApplicationPause(bool pause) {
    if (pause) {
      ScheduleAllNotifications();
    } else {
      CancelAllNotifications();
    }
  }

  void ScheduleAllNotifications() {
    var ids = new GoogleFu.Localize.rowIds[] {
      GoogleFu.Localize.rowIds.NotificationSixHour,
      GoogleFu.Localize.rowIds.NotificationThreeDays,
      GoogleFu.Localize.rowIds.NotificationSevenDays,
      GoogleFu.Localize.rowIds.NotificationFourTeenDays,
      GoogleFu.Localize.rowIds.NotificationThirtyDays,
    };

    // Must stay the same length and order as ids, because the loop indexes both arrays with i.
    var times = new int[] {
      21600, // 86400 / 4  = 6h
      259200, // 86400 * 3 = 3d
      604800, // 86400 * 7 = 7d
      1209600, // 86400 * 14 = 14d
      2592000,  // 86400 * 30 = 30d
    };

    for (int i = 0; i < ids.Length; i++) {
      ScheduleNotification(times[i], GetText(ids[i]), true);
    }

    var fiftyFever = UnityUtility.SingletonMonoBehaviour<Models.GameData>.SharedInstance.player.FiftyFeverTimer.Remain;
    // The remaining time is truncated to whole seconds, so under one second (say 0.7) becomes 0
    // and no fever reminder is scheduled.
    if ((int)fiftyFever.TotalSeconds != 0) {
      Debug.Log("FiftyFever Notification: " + fiftyFever.TotalSeconds);
      var id = GoogleFu.Localize.rowIds.NotificationFiftyFever;
      ScheduleNotification((int)fiftyFever.TotalSeconds, GetText(id), true);
    }
  }

  string GetText(GoogleFu.Localize.rowIds id) {
    return UnityUtility.SingletonMonoBehaviour<Localize>.SharedInstance.GetText(id);
  }

  void ScheduleNotification(int time, string message, bool sound) {
    AndroidNotificationManager.instance.ScheduleLocalNotification("社畜の人生", message, time);
  }

  void CancelAllNotifications() {
    AndroidNotificationManager.instance.CancelAllLocalNotifications();
  }
}
