// Google Analytics wrapper: plain stand-in; Analytics.TrackAppview records the screen names.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public class Tracker {
		public readonly List<string> Screens = new List<string>();

		public void TrackAppview(string screenName) {
			Screens.Add(screenName);
		}
	}

	public readonly Tracker Analytics = new Tracker();
}
