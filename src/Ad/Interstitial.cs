/*
 * Decides whether to spawn one of three interstitial prefabs under this object: one at startup,
 * one on every fifth resume from pause, and one on Show calls spaced more than a minute apart.
 * Every spawn goes through Create. Create refuses while Block is set and swallows exactly one
 * request after a purchase or review flow finishes. It also allows only one live child, unless the
 * previous one has already reported Show.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityUtility;
using Models;

namespace Ad {
	public class Interstitial : MonoBehaviour {
		// Prefab
		[SerializeField]
		AutoDestroyInterstitial startPrefab;
		[SerializeField]
		AutoDestroyInterstitial restorePrefab;
		[SerializeField]
		AutoDestroyInterstitial movePrefab;
		// Review
		[LSLibrary.AttributeLoader.TagComponent ("Review")]
		Review review;

		DateTime lastTime;
		AutoDestroyInterstitial current;
		bool shown;
		bool block;
		/// <summary>
		/// Set when a purchase or review flow finishes, so the next Create call is refused; that
		/// call then clears it.
		/// </summary>
		bool ignoreNext;

		int restoreCount;

		// Properties
		Models.Player Player { get { return GameData.SharedInstance.player; } }

		public bool Block {
			get {
				return block;
			}
			set {
				block = value;
				Debug.Log ("@@@ Interstitial Set Block " + value);
			}
		}

		// Functions
		void Awake () {
			lastTime = DateTime.Now;
		}
		void Start () {
			AndroidStoreManager.Finished += (sender, e) => {
				Block = false;
				ignoreNext = true;
				Debug.Log ("@@@ Interstitial Purchase finished");
			};
			review.Finished += (sender, e) => {
				Block = false;
				ignoreNext = true;
				Debug.Log ("@@@ Interstitial Review finished");
			};
			if (Player.AllowStartInterstitial) {
				Create (startPrefab);
			}
		}

		void OnApplicationPause (bool pause) {
			Debug.Log ("@@@ OnApplicationPause");
			if (!pause && Player.AllowStartInterstitial) {
				// The counter starts at zero and grows only on resume, so the first, sixth,
				// eleventh resume and so on create an ad.
				if (restoreCount % 5 == 0) {
					Create (restorePrefab);
				}
				++restoreCount;
			}
		}
		public void Show () {
			TimeSpan span = DateTime.Now - lastTime;
			// lastTime moves only in Awake and when a move interstitial closes, so a refused or
			// still-open ad does not restart the minute.
			if (span.TotalMinutes > 1) {
				if (Player.AllowMoveInterstitial && Create (movePrefab)) {
					current.Close += (sender, e) => {
						lastTime = DateTime.Now;
					};
				}
			} else {
				Debug.Log ("@@@ Interstitial TimeSpan " + span.TotalMinutes);
			}
		}
		bool Create (AutoDestroyInterstitial prefab) {
			if (Block) {
				Debug.Log ("@@@ Interstitial Don't show interstitial because InAppPurchase showing");
				return false;
			}
			if (ignoreNext) {
				Debug.Log ("@@@ Interstitial Don't show interstitial because InAppPurchase showing(2)");
				ignoreNext = false;
				return false;
			}
			if (transform.childCount != 0) {
				if (shown) {
					for (int i = 0; i < transform.childCount; i++) {
						Destroy (transform.GetChild (i).gameObject);
					}
					Debug.LogWarning ("@@@ Interstitial Destroy child");
				} else {	
					Debug.Log ("@@@ Interstitial Already");
					return false;
				}
			}
			Player.Save ();

			shown = false;
			Debug.Log ("@@@ Interstitial " + prefab.name);
			current = Instantiate (prefab);
			current.transform.parent = transform;
			current.Show += (sender, e) => {
				shown = true;
			};
			return true;
		}
	}
}
