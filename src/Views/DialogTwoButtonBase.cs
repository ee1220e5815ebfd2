/*
 * Adds a cancel path to the one-button dialog. OnCancel plays the cancel sound and runs the
 * closing tween; only when the tween ends does it set the Cancel result and raise Cancel.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class DialogTwoButtonBase : DialogOneButtonBase
	{
		[TagComponent("Se", "Return")]
		private PlaySe cancelSe;

		public event System.EventHandler Cancel;

		public virtual void OnCancel()
		{
			PlayCancelSe();

			this.CloseTween(() =>
			{
				Result = DialogResult.Cancel;
				Cancel.SafeInvoke(this);
				if (!buttonClickWait)
				{
					Destroy(gameObject);
				}
			});
		}

		protected virtual void PlayCancelSe()
		{
			cancelSe.Play();
		}
	}
}
