/*
 * Fades the image on this object in a given color. FadeOut tweens it from transparent to opaque
 * and leaves it shown. FadeIn tweens it from opaque to transparent, then hides it. Both call
 * Finished when the tween ends, so Finished must not be null.
 */
using System;
using UnityEngine;
using LSLibrary.AttributeLoader;
using UnityUtility;

namespace Views
{
	public class ScreenFade : MonoBehaviour
	{
		[CurrentComponent]
		UnityEngine.UI.Image image;

		public void FadeIn(Color color, float time, Action Finished)
		{

			Debug.Log("FadeIn");

			image.enabled = true;
			image.color = color.WithA(1);

			var tween = Go.to(image, time, new GoTweenConfig().colorProp("color", color.WithA(0), false));
			tween.setOnCompleteHandler(t => {
				Debug.Log("FadeIn Finished");
				image.enabled = false;
				Finished();
			});

			tween.play();
		}

		public void FadeOut(Color color, float time, Action Finished)
		{

			Debug.Log("FadeOut");

			image.enabled = true;
			image.color = color.WithA(0);

			var tween = Go.to(image, time, new GoTweenConfig().colorProp("color", color.WithA(1), false));
			tween.setOnCompleteHandler(t => {
				Debug.Log("FadeOut Finished");
				Finished();
			});

			tween.play();
		}
	}
}
