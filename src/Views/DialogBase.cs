/*
 * Base for dialogs whose background scales up from zero on Start and back to zero on close, with a
 * callback run at the end of each tween. Result stays None until a subclass sets it. A caller can
 * yield WaitForButtonClick to wait for that, and the dialog is then destroyed by the coroutine
 * instead of by the subclass. Unless a subclass turns it off, the random story is paused on Start
 * and resumed on disable.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using LSLibrary.AttributeLoader;

	public class DialogBase : MonoBehaviour
	{
		[ChildComponent("Background", false)]
		protected Transform background;
		protected Action Opened = () => { };
		[TagComponent("RandomStory", "")]
		private RandomStory randomStory;
		protected bool buttonClickWait;

		public DialogResult Result { get; protected set; }

		private float firstScale = 1;

		protected bool autoRandomStoryControll = true;

		protected virtual void Start()
		{
			Result = DialogResult.None;
			// The starting scale is recorded before it is zeroed so the open tween can restore it.
			// Only the x component is read, and it is used as a uniform target scale.
			firstScale = background.localScale.x;
			background.localScale = Vector3.zero;

			if (autoRandomStoryControll)
			{
				randomStory.Pause();
			}

			OpenTween();
		}

		protected void OpenTween()
		{
			var bg = Go.to(background, 0.25f, new GoTweenConfig().scale(firstScale));
			bg.setOnCompleteHandler((go) =>
			{
				Opened();
			});
		}

		protected void CloseTween(Action Finished)
		{
			var bg = Go.to(background, 0.25f, new GoTweenConfig().scale(0));
			bg.setOnCompleteHandler((go) =>
			{
				Finished();
			});
		}

		public Coroutine WaitForButtonClick()
		{
			buttonClickWait = true;
			return StartCoroutine(_WaitForButtonClick());
		}

		public IEnumerator _WaitForButtonClick()
		{
			while (Result == DialogResult.None)
			{
				yield return null;
			}

			Destroy(gameObject);
		}

		public void SetButtonInteractable(bool interactable)
		{
			foreach (var button in GetComponentsInChildren<Button>())
			{
				button.interactable = interactable;
			}
		}

		private void OnDisable()
		{
			if (autoRandomStoryControll)
			{
				randomStory.Resume();
			}
		}
	}
}
