/*
 * Adds an OK action. Pressing OK plays a sound that subclasses can replace. After the close tween,
 * Result is set to Ok and the Ok event is raised.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using LSLibrary.AttributeLoader;

	public class DialogOneButtonBase : DialogBase
	{
		public event EventHandler Ok;

		[TagComponent("Se", "Click")]
		private PlaySe okSe;

		public virtual void OnOk()
		{
			PlayOkSe();

			CloseTween(() =>
			{
				Result = DialogResult.Ok;

				Ok.SafeInvoke(this);

				if (!buttonClickWait)
				{
					Destroy(gameObject);
				}
			});
		}

		protected virtual void PlayOkSe()
		{
			okSe.Play();
		}
	}
}
