// Stan's Android Native plugin, notifications, rate-us popup and Twitter: plain stand-ins that record
// what is asked; the rate-us popup waits for the host's Answer.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager> {
	public readonly List<(string title, string message, int seconds)> Scheduled = new List<(string title, string message, int seconds)>();

	public void ScheduleLocalNotification(string title, string message, int seconds) {
		Scheduled.Add((title, message, seconds));
	}

	public void CancelAllLocalNotifications() {
		Scheduled.Clear();
	}
}

public enum AndroidDialogResult { RATED, REMIND, DECLINED }

public class AndroidRateUsPopUp : UnionAssets.FLE.EventDispatcher {
	public const string COMPLETE = "complete";

	static readonly List<AndroidRateUsPopUp> open = new List<AndroidRateUsPopUp>();

	public string title, message, url, yes, later, no;
	public Action<AndroidDialogResult> OnComplete = delegate { };

	public static AndroidRateUsPopUp Create(string title, string message, string url, string yes, string later, string no) {
		var go = new GameObject("AndroidRateUsPopUp");
		DontDestroyOnLoad(go);
		var popup = go.AddComponent<AndroidRateUsPopUp>();
		popup.title = title;
		popup.message = message;
		popup.url = url;
		popup.yes = yes;
		popup.later = later;
		popup.no = no;
		open.Add(popup);
		return popup;
	}

	// Host entry point: the popup on screen (the last one opened and not answered), or null.
	public static AndroidRateUsPopUp Current {
		get {
			open.RemoveAll(p => p == null);
			return open.Count == 0 ? null : open[open.Count - 1];
		}
	}

	// Host entry point: the user's answer to the popup on screen: calls OnComplete, dispatches
	// COMPLETE with the result as data, and closes the popup.
	public static void Answer(AndroidDialogResult result) {
		var popup = Current;
		if (popup == null) throw new InvalidOperationException("No rate-us popup is open.");
		open.Remove(popup);
		if (popup.OnComplete != null) popup.OnComplete(result);
		popup.dispatch(COMPLETE, result);
		Destroy(popup.gameObject);
	}
}

public class AndroidTwitterManager : SA_Singleton<AndroidTwitterManager> {
	public const string AUTHENTICATION_SUCCEEDED = "authentication_succeeded";
	public const string POST_SUCCEEDED = "post_succeeded";

	public readonly List<(string status, Texture2D image)> Posts = new List<(string status, Texture2D image)>();

	public string ConsumerKey { get; private set; }
	public string ConsumerSecret { get; private set; }
	public bool IsAuthed { get; private set; }

	public void Init(string consumer_key, string consumer_secret) {
		ConsumerKey = consumer_key;
		ConsumerSecret = consumer_secret;
	}

	public void AuthenticateUser() {
		IsAuthed = true;
		dispatch(AUTHENTICATION_SUCCEEDED);
	}

	public void Post(string status) {
		Post(status, null);
	}

	public void Post(string status, Texture2D texture) {
		Posts.Add((status, texture));
		dispatch(POST_SUCCEEDED);
	}
}
