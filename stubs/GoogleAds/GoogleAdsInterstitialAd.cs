// Miveno.GoogleAds interstitial: plain stand-in; raises OnInterstitialDidShow in Start, and
// OnInterstitialFinished when the host calls Close (which also destroys its object).
using System;
using UnityEngine;

namespace Miveno.GoogleAds {
	public class GoogleAdsInterstitialAd : MonoBehaviour {
		public event EventHandler OnInterstitialDidShow;
		public event EventHandler OnInterstitialFinished;

		void Start() {
			if (OnInterstitialDidShow != null) OnInterstitialDidShow(this, EventArgs.Empty);
		}

		// Host entry point: the user closes the ad.
		public void Close() {
			if (OnInterstitialFinished != null) OnInterstitialFinished(this, EventArgs.Empty);
			Destroy(gameObject);
		}
	}
}
