/*
 * Builds a scrollable list each time the view is enabled, with one item per challenge table row,
 * and forwards any item's click through its own Click event. Disabling destroys every item, so
 * enabling again rebuilds the list from scratch.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using LSLibrary.AttributeLoader;
	using GoogleFu;
	using UnityUtility;

	public class Challenge : MonoBehaviour
	{
		public event EventHandler Click;

		[ChildComponent(false)]
		private ScrollRect scrollRect;

		[ResourcesObject("Prefabs/ChallengeListItem")]
		private ChallengeListItem itemPrefab;

		public void OnEnable()
		{
			AttributeLoader.Load(this, true);

			foreach (var row in GoogleFu.Challenge.Instance.Rows)
			{
				var item = UnityEngine.Object.Instantiate(itemPrefab);
				item.transform.SetParent(scrollRect.content.transform);
				item.transform.Reset();
				item.Initialize(row);
				item.Click += HandleClick;
			}
		}

		private void HandleClick(object sender, EventArgs e)
		{
			// The clicked item, not this view, is passed on as the sender.
			this.Click.SafeInvoke(sender);
		}

		public void OnDisable()
		{
			foreach (var item in GetComponentsInChildren<ChallengeListItem>(true))
			{
				UnityEngine.Object.Destroy(item.gameObject);
			}
		}
	}
}
