/*
 * Builds a debug panel with one button for each value of DebugItem.ItemType, and each button edits
 * the shared player when clicked. In Start, each button's Click event is bound by reflection to
 * the private method of this class that has the same name as its enum value, so adding a value
 * needs a matching method. Most handlers change one player value and then show the new value on
 * the clicked button. The panel starts hidden, and OnShow and OnClose switch between it and the
 * show button.
 */
using UnityEngine;
using UnityEngine.UI;
using Models;
using Views;
using UnityUtility;
using LSLibrary.AttributeLoader;

using System.Reflection;
using System;

namespace Controllers {
	public class DebugWindow : MonoBehaviour {
		[ResourcesObject("Prefabs/DebugItem")]
		Views.DebugItem prefab;

		[ChildComponent(true)]
		ScrollRect scroll;

		/// <summary>
		/// The panel hidden in Start and on each stage change; the show button is always in the
		/// opposite state.
		/// </summary>
		[ChildComponent("Group", true)]
		GameObject group;

		[ChildComponent("ShowButton", true)]
		Button showButton;

		Player player;

		/// <summary>
		/// Filled in Start, so the SalesAmount, Repeat and ClearCount handlers must not run before
		/// it; Instance, Public and NonPublic let GetProperty find these properties by name
		/// whatever their access.
		/// </summary>
		BindingFlags flags;


		void Start()
		{
			group.SetActive(false);

			player = SingletonMonoBehaviour<GameData>.SharedInstance.player;

			flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.GetProperty;

			// Each value's name must equal a private instance method here that takes (object,
			// EventArgs); for example, the value SalesAmountPlus100 binds to SalesAmountPlus100. A
			// name with no such method leaves method null, and CreateDelegate throws.
			foreach(var item in Enum.GetValues(typeof(Views.DebugItem.ItemType)))
			{
				var instance = Instantiate(prefab);
				instance.transform.SetParent(scroll.content.transform);
				instance.transform.Reset();

				instance.Initialize((Views.DebugItem.ItemType)item);

				// Click is found and subscribed through its add accessor, so the delegate type
				// comes from the event itself.
				var evt = instance.GetType().GetEvent("Click");

				var method = GetType().GetMethod(item.ToString(), BindingFlags.NonPublic | BindingFlags.Instance);
				var handler = Delegate.CreateDelegate(evt.EventHandlerType, this, method);

				var addMethod = evt.GetAddMethod();

				addMethod.Invoke(instance, new object [] { handler });
			}

			// A stage change closes the panel through HandleUpdateStage.
			player.UpdateStage += HandleUpdateStage;
		}

		void OnDestroy()
		{
			// player stays null if Start never ran, and then there is nothing to unsubscribe.
			if(player != null)
			{
				player.UpdateStage -= HandleUpdateStage;
			}
		}

		void HandleUpdateStage(object sender, EventArgs e)
		{
			OnClose();
		}

		#region Player
		private	void BpPlus1000(object sender, EventArgs e)
		{
			Debug.Log("BpPlus1000");

			player.EarnExperience(1000);
		}

		private	void BpPlus10000(object sender, EventArgs e)
		{
			Debug.Log("BpPlus10000");

			player.EarnExperience(10000);
		}

		private	void BpPlus100000(object sender, EventArgs e)
		{
			Debug.Log("BpPlus100000");

			player.EarnExperience(100000);
		}
		#endregion

		#region SalesAmount
		private void SalesAmountPlus1(object sender, EventArgs e)
		{
			Debug.Log("SalesAmountPlus1");

			// The current value is read directly and written back through the PropertyInfo; for
			// example, 250 becomes 251.
			var prop = player.GetType().GetProperty("SalesAmount", flags);

			prop.SetValue(player, player.SalesAmount + 1, null);
		}
		private void SalesAmountPlus10(object sender, EventArgs e)
		{
			Debug.Log("SalesAmountPlus10");

			var prop = player.GetType().GetProperty("SalesAmount", flags);

			prop.SetValue(player, player.SalesAmount + 10, null);
		}
		private void SalesAmountPlus100(object sender, EventArgs e)
		{
			Debug.Log("SalesAmountPlus100");

			var prop = player.GetType().GetProperty("SalesAmount", flags);

			prop.SetValue(player, player.SalesAmount + 100, null);
		}
		private void SalesAmountPlus1000(object sender, EventArgs e)
		{
			Debug.Log("SalesAmountPlus1000");

			var prop = player.GetType().GetProperty("SalesAmount", flags);

			prop.SetValue(player, player.SalesAmount + 1000, null);
		}
		private void SalesAmountPlus10000(object sender, EventArgs e)
		{
			Debug.Log("SalesAmountPlus10000");

			var prop = player.GetType().GetProperty("SalesAmount", flags);

			prop.SetValue(player, player.SalesAmount + 10000, null);
		}
		private void SalesAmountPlus100000(object sender, EventArgs e)
		{
			Debug.Log("SalesAmountPlus100000");

			var prop = player.GetType().GetProperty("SalesAmount", flags);

			prop.SetValue(player, player.SalesAmount + 100000, null);
		}

		#endregion

		#region Prologue
		private void ResetPrologue(object sender, EventArgs e)
		{
			Debug.Log("ResetPrologue");

			player.prologue = false;
			
			// sender is the DebugItem whose Click fired, and its text is replaced with the new
			// value, here False.
			var item = (DebugItem)sender;

			item.UpdateText(player.prologue.ToString());
		}
		#endregion

		#region Repeat/Clear
		private void ResetRepeat(object sender, EventArgs e)
		{
			Debug.Log("ResetRepeat");

			// Both counters are set to 0 through reflection, and the button then shows 0.
			var prop = player.GetType().GetProperty("Repeat", flags);

			prop.SetValue(player, 0, null);

			var item = (DebugItem)sender;

			item.UpdateText(player.Repeat.ToString());
		}

		private void ResetClear(object sender, EventArgs e)
		{
			Debug.Log("ResetClear");

			var prop = player.GetType().GetProperty("ClearCount", flags);

			prop.SetValue(player, 0, null);

			var item = (DebugItem)sender;

			item.UpdateText(player.ClearCount.ToString());
		}

		private void RepeatPlus(object sender, EventArgs e)
		{
			Debug.Log("RepeatPlus");

			// Adds one and shows the result; for example, 4 becomes 5.
			var prop = player.GetType().GetProperty("Repeat", flags);

			prop.SetValue(player, player.Repeat + 1, null);

			var item = (DebugItem)sender;

			item.UpdateText(player.Repeat.ToString());
		}

		private void ClearPlus(object sender, EventArgs e)
		{
			Debug.Log("ClearPlus");

			var prop = player.GetType().GetProperty("ClearCount", flags);

			prop.SetValue(player, player.ClearCount + 1, null);

			var item = (DebugItem)sender;

			item.UpdateText(player.ClearCount.ToString());
		}
		#endregion

		#region Fever
		private void CanFever(object sender, EventArgs e)
		{
			Debug.Log("CanFever");

			player.CanFever = true;
			
			var item = (DebugItem)sender;

			item.UpdateText(player.CanFever.ToString());
		}
		#endregion
		
		#region Save
		private void ClearSaveData(object sender, EventArgs e)
		{
			Debug.Log("ClearSaveData");

			// The button shows a red rich-text message instead of a value, and it keeps showing
			// it.
			SingletonMonoBehaviour<GameData>.SharedInstance.ResetSaveData();

			var item = (DebugItem)sender;

			item.UpdateText("<color=#ff0000>再起動してください</color>");
		}
		#endregion

		#region Restriction
		void RecoverOrderOfTheBoss(object sender, EventArgs e)
		{
			Debug.Log("RecoverOrderOfTheBoss");
			
			var gameData = SingletonMonoBehaviour<GameData>.SharedInstance;

			// Goes through the shared GameData, which holds the same player as the cached field.
			gameData.player.OrderOfTheBoss = 3;
		}
		#endregion

		#region Collection
		private void UnlockAllCollections(object sender, EventArgs e)
		{
			Debug.Log("UnlcokAllCollections");
			
			// Each collection row is first added and then unlocked.
			foreach(var row in GoogleFu.Collection.Instance.Rows)
			{
				SingletonMonoBehaviour<GameData>.SharedInstance.player.AddCollection(row);
				SingletonMonoBehaviour<GameData>.SharedInstance.player.UnlockCollection(row);
			}
		}
		#endregion

		#region Other
		private void Double(object sender, EventArgs e)
		{
			var item = (DebugItem)sender;

			Debug.Log("Double");

			// This only turns doubling on; nothing in this panel turns it off.
			player.DoubleEarnExperience = true;
			
			item.UpdateText(player.DoubleEarnExperience.ToString());
		}
		#endregion

		public	void OnShow()
		{
			group.SetActive(true);

			showButton.gameObject.SetActive(false);
		}

		public	void OnClose()
		{
			group.SetActive(false);

			showButton.gameObject.SetActive(true);
		}
	}
}
