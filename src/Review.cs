/*
 * Shows the store rating prompt after the main story finishes, until the player gives an answer
 * other than remind. The first load of the Main scene hooks the MainStory's Finished event once,
 * keeping it in a static field across scene loads. When review is allowed and no answer is stored,
 * it blocks interstitials and opens the prompt. Any answer raises Finished, which Interstitial
 * uses to unblock.
 */
using System;

using UnityEngine;
using UnityUtility;
using Models;

public class Review : MonoBehaviour {

	const string REVIEW_KEY = "REVIEW_KEY";
	
	const string ANDROID_STORE_URL_BASE = "market://details?id=";
	
	// Interstitial
	[LSLibrary.AttributeLoader.TagComponent ("Interstitial")]
	Ad.Interstitial interstitial;
	
	// MainStory
	static Controllers.MainStory mainStory;
	
	// Properties
	Models.Player Player { get { return GameData.SharedInstance.player; } }
	
	string AndroidStoreURL { get { return ANDROID_STORE_URL_BASE + GetBundleIdentifier (); } }
		
	// Evenets
	public event EventHandler Finished;

	/// <summary>
	/// The store link is built from the running activity's package name through the Android Java
	/// bridge, so this works only on Android.
	/// </summary>
	string GetBundleIdentifier () {
		var unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		var currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		return currentActivity.Call<string> ("getPackageName");
	}

	// イベントハンドラ
	void OnLevelWasLoaded (int level) {
		if (Application.loadedLevelName == "Main") {
			if (mainStory == null) {
				mainStory = GameObject.FindGameObjectWithTag ("MainStory").GetComponent<Controllers.MainStory> ();
				mainStory.Finished += HandleMainStoryFinished;
			}
		}
	}
	public void Show () {
		string title       = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.ReviewTitle);
		string description = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.ReviewDescription);
		string yes         = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.ReviewYes_android);
		string no          = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.ReviewNo_android);
		string decline     = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.ReviewDecline_android);
		
		var popup = AndroidRateUsPopUp.Create (title, description, AndroidStoreURL, yes, no, decline);
		popup.OnComplete = (result) => {
			Debug.Log (result);
			switch (result) {
			// Remind stores nothing, so the prompt can appear again after the next finished story;
			// any other answer stores the key, and rating also grants the first collection item.
			case AndroidDialogResult.REMIND:
				break;
			default:
				// No、RATED
				if (result == AndroidDialogResult.RATED) {
					Player.AddCollection (GoogleFu.Collection.rowIds.Collection01.GetRow ());
				}
				PlayerPrefs.SetInt (REVIEW_KEY, 1);
				break;
			}
			Finished.SafeInvoke (this);
		};
    }
	void HandleMainStoryFinished (object sender, EventArgs e) {
		// レビュー
		if (Player.AllowReview && !PlayerPrefs.HasKey (REVIEW_KEY)) {
			interstitial.Block = true;
			Show ();
		}
	}
}
