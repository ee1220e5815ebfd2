/*
 * Builds a list with one AddStaffListItem per StaffCount row each time the object is enabled, and
 * tears it down on disable. Each item's click is forwarded through this view's own Click event,
 * with the item as sender.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using LSLibrary.AttributeLoader;
using AttributeLoader = LSLibrary.AttributeLoader.AttributeLoader;
using EventHandler = System.EventHandler;
using UnityUtility;

namespace Views
{
	public class AddStaff : MonoBehaviour
	{
		[ChildComponent(false)]
		UnityEngine.UI.ScrollRect scrollRect;
		[ResourcesObject("Prefabs/AddStaffListItem")]
		AddStaffListItem itemPrefab;

		public event EventHandler Click;

		public void OnEnable()
		{
			AttributeLoader.Load(this);

			foreach (var row in GoogleFu.StaffCount.Instance.Rows)
			{
				var item = Instantiate(itemPrefab);
				item.transform.SetParent(scrollRect.content.transform);
				item.transform.Reset();
				item.Initialize(row);
				item.Click += HandleClick;
			}
		}

		private void HandleClick(object sender, EventArgs e)
		{
			Click.SafeInvoke(sender);
		}

		public void OnDisable()
		{
			// Inactive children are included, so every item built in OnEnable is destroyed and
			// re-enabling does not stack a second set of rows.
			foreach (var item in GetComponentsInChildren<AddStaffListItem>(true))
			{
				Destroy(item.gameObject);
			}
		}
	}
}
