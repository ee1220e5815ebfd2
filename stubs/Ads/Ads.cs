// Ad helpers (Ad.IconManager, Ad.AutoDestroyInterstitial, RemoteAdVisibleChecker, AppList): plain
// stand-ins; they keep their visibility, raise Show/Close, and report the status the scene sets.
using System;
using UnityEngine;

namespace Ad {
	public class IconManager : MonoBehaviour {
		public bool Visible;

		public void Show() { Visible = true; }
		public void Hide() { Visible = false; }
	}

	// Raises Show in Start; the host's Dismiss raises Close and destroys the object.
	public class AutoDestroyInterstitial : MonoBehaviour {
		public event EventHandler Show;
		public event EventHandler Close;

		void Start() {
			if (Show != null) Show(this, EventArgs.Empty);
		}

		// Host entry point: the user closes the ad.
		public void Dismiss() {
			if (Close != null) Close(this, EventArgs.Empty);
			Destroy(gameObject);
		}
	}
}

// Status is what the scene sets in its serialized field; Initialized once Start ran.
public class RemoteAdVisibleChecker : MonoBehaviour {
	[SerializeField]
	bool status;
	bool initialized;

	public bool Status { get { return status; } }
	public bool Initialized { get { return initialized; } }

	void Start() {
		initialized = true;
	}
}

public class AppList : MonoBehaviour {
	public bool Visible;

	public void Show() { Visible = true; }
}
