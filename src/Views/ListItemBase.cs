/*
 * Base list item. OnClick plays whatever sound SelectSe returns, skipping it when that is null,
 * then raises Click with the item as sender.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class ListItemBase : MonoBehaviour
	{
		[TagComponent("Se", "Click")]
		protected PlaySe clickSe;

		public event System.EventHandler Click;

		protected Models.Player Player
		{
			get
			{
				return Models.GameData.SharedInstance.player;
			}
		}

		public virtual void OnClick()
		{
			var se = SelectSe();
			if (se != null)
			{
				se.Play();
			}
			Click.SafeInvoke(this);
		}

		/// <summary>
		/// Subclasses override this to change the click sound or to mute it by returning null.
		/// </summary>
		protected virtual PlaySe SelectSe()
		{
			return clickSe;
		}
	}
}
