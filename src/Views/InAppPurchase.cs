/*
 * Builds the in-app purchase screen with one list item per InAppPurchase row under the scroll
 * content; each click starts a store purchase for that row's Android id. While the screen exists
 * it also listens to the store manager's static AlreadyOwned event and answers each raise with a
 * new dialog on the dialog canvas.
 */
using UnityEngine;
using System;
using LSLibrary.AttributeLoader;
using AttributeLoader = LSLibrary.AttributeLoader.AttributeLoader;
using GoogleFu;
using Ad;
using UnityUtility;

namespace Views
{
	public class InAppPurchase : MonoBehaviour
	{
		[ResourcesObject("Prefabs/AndroidAlreadyOwnedDialog")]
		AndroidAlreadyOwnedDialog alreadyOwnedDialogPrefab;
		[ChildComponent(false)]
		UnityEngine.UI.ScrollRect scrollRect;
		[ResourcesObject("Prefabs/InAppPurchaseListItem")]
		InAppPurchaseListItem itemPrefab;
		[TagComponent("Interstitial", "")]
		Interstitial interstitial;
		[TagComponent("DialogCanvas", "")]
		RectTransform dialogCanvas;

		// Use this for initialization
		void Start()
		{
			foreach (var row in GoogleFu.InAppPurchase.Instance.Rows)
			{
				var item = Instantiate(itemPrefab);
				item.transform.SetParent(scrollRect.content.transform);
				item.transform.Reset();
				item.Initialize(row);
				item.Click += HandleClick;
			}

			AndroidStoreManager.AlreadyOwned += AlreadyOwned;
		}

		void OnDestroy()
		{
			// The event is static, so without this unhook it would keep calling into a destroyed
			// screen.
			AndroidStoreManager.AlreadyOwned -= AlreadyOwned;
		}

		void AlreadyOwned(object sender, EventArgs e)
		{
			var dialog = Instantiate<AndroidAlreadyOwnedDialog>(alreadyOwnedDialogPrefab);
			// Passing false keeps the prefab's local layout rather than its world position.
			dialog.transform.SetParent(dialogCanvas, false);
		}

		void HandleClick(object sender, EventArgs e)
		{
			var listItem = (InAppPurchaseListItem)sender;
			interstitial.Block = true;
			AndroidInAppPurchaseManager.instance.purchase(listItem.Row._androidid);

			Debug.Log("InAppPurchase Item Click " + listItem.Row._id);
		}
	}
}
