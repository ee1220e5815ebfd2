/*
 * Builds the staff shop list each time the view is enabled and destroys it when disabled, so
 * re-enabling does not stack duplicate items. Each item's click is forwarded through this view's
 * own Click event, with the item as sender.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;
using UnityEngine.UI;
using Models;
using UnityUtility;

namespace Views
{
	public class NewStaff : MonoBehaviour
	{
		public event System.EventHandler Click;

		[ChildComponent(false)]
		private ScrollRect scrollRect;
		[ResourcesObject("Prefabs/NewStaffListItem")]
		private NewStaffListItem itemPrefab;

		public void OnEnable()
		{
			AttributeLoader.Load(this);

			foreach(var row in GoogleFu.Staff.Instance.Rows)
			{
				var item = Instantiate(itemPrefab);
				item.transform.SetParent(scrollRect.content.transform);
				item.transform.Reset();

				item.Initialize(row);
				item.Click += HandleClick;

			}

			// Vertical scrolling is turned off whenever the player's tutorial flag is false.
			if(!GameData.SharedInstance.player.tutorial)
			{
				scrollRect.vertical = false;
			}
		}

		void HandleClick (object sender, System.EventArgs e)
		{
			Click.SafeInvoke(sender);
		}

		public void OnDisable()
		{
			foreach(var item in GetComponentsInChildren<NewStaffListItem>(true))
				Destroy(item.gameObject);
		}
	}
}
