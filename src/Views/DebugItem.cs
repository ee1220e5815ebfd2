/*
 * A labelled button for one debug action. Its text is the enum name of its action, optionally
 * followed by a suffix. Clicking raises Click with the item as sender, so a listener can act on
 * Type.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using LSLibrary.AttributeLoader;

	public class DebugItem : MonoBehaviour
	{
		public enum ItemType
		{
			BpPlus1000,

			BpPlus10000,

			BpPlus100000,

			SalesAmountPlus1,

			SalesAmountPlus10,

			SalesAmountPlus100,

			SalesAmountPlus1000,

			SalesAmountPlus10000,

			SalesAmountPlus100000,

			ResetPrologue,

			ResetRepeat,

			ResetClear,

			RepeatPlus,

			ClearPlus,

			CanFever,

			ClearSaveData,

			RecoverOrderOfTheBoss,

			UnlockAllCollections,

			Double,
		}

		public event EventHandler Click;

		[ChildComponent(false)]
		private Text text;

		public ItemType Type { get; private set; }

		private void Start()
		{
			text.text = Type.ToString();
		}

		public void Initialize(ItemType type)
		{
			Type = type;
		}

		public void UpdateText(string suffix)
		{
			// The name and suffix are joined by a space. For example, ResetClear with suffix 3
			// reads "ResetClear 3".
			text.text = string.Format(Type.ToString() + " " + suffix);
		}

		public void OnClick()
		{
			this.Click.SafeInvoke(this);
		}
	}
}
