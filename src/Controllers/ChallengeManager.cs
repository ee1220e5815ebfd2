/*
 * Runs a challenge as one coroutine of chained dialogs, each spawned under this object and awaited
 * until a button is clicked, with its result kept in a field for the next step. With no boss
 * orders left, it offers recovery through a purchase or a rewarded video. Otherwise it spends one
 * order, picks a random challenge and loops confirm and cancel dialogs until the player goes ahead
 * or confirms cancelling. A failed roll raises Bankrupt and stops the random story, while OuterRun
 * covers the screen and pauses the story for the whole run.
 */
using System;
using System.Collections;

using UnityEngine;
using Miveno.GoogleAds;
using LSLib = LSLibrary.AttributeLoader;
using UnityUtility;
using Models;
using Views;

#pragma warning disable 649

namespace Controllers {
	public class ChallengeManager : MonoBehaviour {
		
		const string PURCHASE_CHARGE_ID = "com.miveno.corporateslave.iaps_charge";
		
		[SerializeField]
		GoogleAdsInterstitialAd videoFailedInterstitialPrefab;
		[LSLib.ResourcesObject ("Prefabs/ChallengeStart")]
		ChallengeStart startPrefab;
		[LSLib.ResourcesObject ("Prefabs/ChallengeConfirm")]
		ChallengeConfirm confirmPrefab;
		[LSLib.ResourcesObject ("Prefabs/ChallengeCancel")]
		ChallengeCancel cancelPrefab;
		[LSLib.ResourcesObject ("Prefabs/ChallengeManufacture")]
		ChallengeManufacture manufacturePrefab;
		[LSLib.ResourcesObject ("Prefabs/ChallengeSucceed")]
		ChallengeSucceed succeedPrefab;
		[LSLib.ResourcesObject ("Prefabs/ChallengeFailed")]
		ChallengeFailed failedPrefab;
		[LSLib.ResourcesObject ("Prefabs/ChallengeRecovery")]
		ChallengeRecovery recoveryPrefab;
		[LSLib.TagComponent ("ScreenFade")]
		ScreenFade screenFade;
		[LSLib.ChildComponent ("Black", true)]
		UnityEngine.UI.Image black;
		[LSLib.TagComponent ("RandomStory")]
		Views.RandomStory randomStory;
		
		// Result
		DialogResult startResult;
		DialogResult confirmResult;
		DialogResult cancelResult;
		DialogResult recoveryResult;

		// Data
		Models.Challenge challenge;

		Player player;
		
		// Propertes
		public GoogleFu.ChallengeRow Row { get; private set; }
		
		// Events
		public event EventHandler Bankrupt;
		
		// Functions
		void Awake () {
			player = GameData.SharedInstance.player;
		}
		public void Show () {
			StartCoroutine (OuterRun ());
		}
		IEnumerator OuterRun () {
			black.gameObject.SetActive (true);
			randomStory.Pause ();
			yield return StartCoroutine (Run ());
			black.gameObject.SetActive (false);
			randomStory.Resume ();
		}
		IEnumerator Run () {
			// Zero orders means only the recovery dialog runs; any gain in orders arrives later
			// through the purchase or ad callbacks, after this run has ended.
			if (player.OrderOfTheBoss == 0) {
				yield return StartCoroutine (RecoveryDialog ());
				if (recoveryResult == DialogResult.Purchase) {
					// 課金
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase (PURCHASE_CHARGE_ID);
				} else if (recoveryResult == DialogResult.Video) {

					UnityAdsRequest request = UnityAdsRequest.Create (null);
					// A completed view adds one order. With no error, the recovery timer also
					// starts; with an error, a fallback interstitial is spawned instead.
					request.onClose += (object sender, UnityAdsRequest.CloseEventArgs e) => { 
						// 広告視聴完了
						if (e.isCompleted) {
							Debug.Log ("video complete");
							player.OrderOfTheBoss++;
						}
						if (String.IsNullOrEmpty (e.error)) {
							Debug.Log ("video recover timer start");
							player.videoRecoverTimer.Start ();
						} else {
							// addCount makes the fallback grant exactly one order: the show
							// callback adds it and sets the flag, and the finish callback adds it
							// only if show never fired.
							var addCount = false;
							var interstitial = Instantiate (videoFailedInterstitialPrefab);
							interstitial.OnInterstitialDidShow += (object _sender, EventArgs _e) => { 
								Debug.Log ("interstitial show insterd of video");
								player.OrderOfTheBoss++;
								addCount = true;
							};
							// 表示中断もカウントを足す
							interstitial.OnInterstitialFinished += (object _sender, EventArgs _e) => { 
								Debug.Log ("interstitial finished insterd of video " + addCount);
								if (!addCount) {
									player.OrderOfTheBoss++;
								}								
							};
						}
					};
				}
				yield break;
			}
			yield return StartCoroutine (StartDialog ());

			if (startResult == DialogResult.Cancel) {
				// 受注キャンセル
				yield break;
			}
			// 勧誘
			challenge = player.GetRandomChallenge ();
			Row = challenge.Row;
			// The order is spent once per run, before confirm, so cancelling afterwards does not
			// give it back.
			player.OrderOfTheBoss--;
			while (true) {
				yield return StartCoroutine (ConfirmDialog ());
				if (confirmResult == DialogResult.Ok) {
					yield return StartCoroutine (ManufactureDialog ());
					// Fade
					yield return StartCoroutine (FadeOut ());
					// When tutorial is false the run always succeeds and pays the fixed tutorial
					// rewards from the first constants row; only when it is true is the
					// challenge's chance rolled.
					if (!player.tutorial) {
						yield return StartCoroutine (SucceedDialog ());
						// 経験値
						player.EarnExperience (GoogleFu.Constants.Instance.Rows [0]._tutorialearnexperience);
						// 売り上げ
						player.SalesAmount += GoogleFu.Constants.Instance.Rows [0]._tutorialearnsalesamount;
					} else {
						// With float bounds both ends are inclusive, so a Percentage of 30
						// succeeds when the roll lands in 0 to 30, about 30 percent of the time;
						// 100 or more always succeeds.
						if (UnityEngine.Random.Range (0f, 100f) <= challenge.Percentage) {
							yield return StartCoroutine (SucceedDialog ());
							// 経験値
							player.EarnExperience (Row._succeedexperience * (player.DoubleEarnExperience ? 2 : 1));
							// 売り上げ
							player.SalesAmount += Row._succeedsales;
						} else {
							yield return StartCoroutine (FailedDialog ());
							// 難易度アップ
							challenge.MoveToNext ();
							// Bankrupt is raised only after the failed dialog has been dismissed
							// and the challenge moved on.
							Bankrupt.SafeInvoke (this);
							randomStory.Stop ();
						}
					}
					break;
				} else {
					// キャンセル確認
					yield return StartCoroutine (CancelDialog ());
					if (cancelResult == DialogResult.Ok) {
						break;
					}
				}
			}
		}		

		/// <summary>
		/// Instantiates the dialog and parents it to this manager, so every step's dialog sits
		/// under the same object.
		/// </summary>
		T CreateDialog<T> (T prefab) where T : MonoBehaviour {
			T dialog = prefab.Instantiate<T> ();
			dialog.transform.SetParent (transform);
			dialog.transform.Reset ();
			return dialog;
		}
		IEnumerator RecoveryDialog () {
			var dialog = CreateDialog<ChallengeRecovery> (recoveryPrefab);
			yield return dialog.WaitForButtonClick ();
			
			recoveryResult = dialog.Result;
		}
		IEnumerator StartDialog () {
			var dialog = CreateDialog<ChallengeStart> (startPrefab);
			yield return dialog.WaitForButtonClick ();
			
			startResult = dialog.Result;
		}
		IEnumerator ConfirmDialog () {
			var dialog = CreateDialog<ChallengeConfirm> (confirmPrefab);			
			dialog.Initialize (challenge);
			yield return dialog.WaitForButtonClick ();

			confirmResult = dialog.Result;
		}
		IEnumerator ManufactureDialog () {
			var dialog = CreateDialog<ChallengeManufacture> (manufacturePrefab);			
			dialog.Initialize (challenge);
			yield return dialog.WaitForButtonClick ();			
		}
		IEnumerator CancelDialog () {
			var dialog = CreateDialog<ChallengeCancel> (cancelPrefab);
			yield return dialog.WaitForButtonClick ();
			
			cancelResult = dialog.Result;
		}
		IEnumerator SucceedDialog () {
			var dialog = CreateDialog<ChallengeSucceed> (succeedPrefab);
			dialog.Initialize (Row);
			// The button stays disabled while the white cover clears, after a 0.25 second wait and
			// a 0.1 second fade, so it cannot be clicked during the reveal.
			dialog.SetButtonInteractable (false);
			yield return StartCoroutine (FadeIn (0.25f, 0.1f));
			dialog.SetButtonInteractable (true);
			yield return dialog.WaitForButtonClick ();
		}
		IEnumerator FailedDialog () {
			var dialog = CreateDialog<ChallengeFailed> (failedPrefab);
			dialog.Initialize (challenge);
			dialog.SetButtonInteractable (false);
			yield return StartCoroutine (FadeIn (0.25f, 0.1f));
			dialog.SetButtonInteractable (true);
			yield return dialog.WaitForButtonClick ();
		}
		IEnumerator FadeOut (float time = 2) {
			bool fadeFinished = false;
			screenFade.FadeOut (Color.white, time, () => {
				fadeFinished = true;
			});
			// Polls once per frame until the fade callback sets the flag; if the callback never
			// fires, the coroutine never ends.
			while (!fadeFinished) {
				yield return null;
			}			
		}
		IEnumerator FadeIn (float wait = 1f, float time = 1f) {
			yield return new WaitForSeconds (wait);
			bool fadeFinished = false;
			screenFade.FadeIn (Color.white, time, () => {
				fadeFinished = true;
			});
			while (!fadeFinished) {
				yield return null;
			}			
		}
	}
}
