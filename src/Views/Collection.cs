/*
 * Builds a scroll list from the collection table on each enable and destroys the items on disable.
 * Clicking an item opens a dialog on the dialog canvas. If the collection has not been added for
 * the player, a lock dialog opens. Otherwise a detail dialog opens, and the entry is also unlocked
 * the first time it is viewed.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using LSLibrary.AttributeLoader;
	using GoogleFu;
	using UnityUtility;

	public class Collection : MonoBehaviour
	{
		[TagComponent("DialogCanvas", "")]
		private Transform dialogCanvas;

		[ChildComponent(false)]
		private ScrollRect scrollRect;

		[ResourcesObject("Prefabs/CollectionListItem")]
		private CollectionListItem itemPrefab;

		[ResourcesObject("Prefabs/CollectionDetailDialog")]
		private GameObject detailDialogPrefab;

		[ResourcesObject("Prefabs/CollectionLockDialog")]
		private GameObject lockDialogPrefab;

		private Models.Player Player
		{
			get
			{
				return Models.GameData.SharedInstance.player;
			}
		}

		public void OnEnable()
		{
			AttributeLoader.Load(this, true);

			foreach (var row in GoogleFu.Collection.Instance.Rows)
			{
				var item = Instantiate(itemPrefab);
				item.transform.SetParent(scrollRect.content.transform);
				item.transform.Reset();
				item.Initialize(row);
				item.Click += HandleClick;
			}

			// Vertical scrolling is turned off while the tutorial flag is false.
			if(!Player.tutorial)
			{
				scrollRect.vertical = false;
			}
		}

		private void CreateDialog(GameObject prefab, CollectionRow row)
		{
			var dialog = Instantiate(prefab);
			dialog.transform.SetParent(dialogCanvas);
			dialog.transform.Reset();
			// Both dialog prefabs need a component implementing ICollectionDialog to receive the
			// row. Initialize runs here, before the dialog's Start.
			dialog.GetInterface<ICollectionDialog>().Initialize(row);
		}

		private void HandleClick(object sender, EventArgs e)
		{
			var item = (CollectionListItem)sender;
			if (!Player.IsAddCollection(item.Row))
			{
				CreateDialog(lockDialogPrefab, item.Row);
			}
			else
			{
				CreateDialog(detailDialogPrefab, item.Row);
				if (!Player.IsUnlockCollection(item.Row))
				{
					Player.UnlockCollection(item.Row);
				}
			}
		}

		public void OnDisable()
		{
			foreach (var item in GetComponentsInChildren<CollectionListItem>(true))
			{
				UnityEngine.Object.Destroy(item.gameObject);
			}
		}
	}
}
