/*
 * Shared base for the Affaire and Collection panels. Opening one asks for an interstitial, hides
 * icons and pauses the random story. Closing saves the player, reverses those steps and destroys
 * the panel. The buy button spawns the purchase dialog under the tagged dialog canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLib = LSLibrary.AttributeLoader;
using Models;
using Views;
using UnityUtility;
using Ad;

#pragma warning disable 649

namespace Controllers {
	public class AffaireAndCollectionBase : MonoBehaviour {

		[LSLib.TagComponent ("Se", "Click")]
		protected PlaySe clickSe;
		[LSLib.TagComponent ("Se", "Return")]
		protected PlaySe returnSe;

		[LSLib.TagComponent ("DialogCanvas")]
		Transform dialogCanvas;
		[LSLib.ResourcesObject ("Prefabs/InAppPurchase")]
		InAppPurchase inAppPurchasePrefab;
		[LSLib.TagComponent ("Interstitial")]
		Interstitial interstitial;
		[LSLib.TagComponent ("IconManager")]
		IconManager iconManager;
		[LSLib.TagComponent ("RandomStory")]
		Views.RandomStory randomStory;

		// Functions
		virtual protected void Start () {
			interstitial.Show ();
			iconManager.Hide ();
			randomStory.Pause ();
		}
		virtual public void OnBuyClick () {
			Debug.Log ("BuyClick");
			clickSe.Play ();
			var inApp = inAppPurchasePrefab.Instantiate<InAppPurchase> ();
			inApp.transform.SetParent (dialogCanvas);
			inApp.transform.Reset ();
		}
		virtual public void OnFreeClick () {
			clickSe.Play ();
			Debug.Log ("FreeClick");
		}
		virtual public void OnCloseClick () {
			// Saving comes first, so changes made while the panel was open are stored before it is
			// removed.
			GameData.SharedInstance.player.Save ();
			returnSe.Play ();
			interstitial.Show ();
			iconManager.Show ();
			randomStory.Resume ();
			Debug.Log ("CloseClick");
			Destroy (gameObject);
		}
	}
}
