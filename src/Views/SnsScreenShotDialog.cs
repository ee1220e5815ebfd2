/*
 * Base for share dialogs with Facebook, Twitter and line buttons. SetScreenShot gives all three
 * buttons the message at once, then captures the screen. When the capture arrives, it gives them
 * the texture before calling the callback.
 */
using LSLibrary.AttributeLoader;
using UnityEngine;

namespace Views
{
	public class SnsScreenShotDialog : DialogOneButtonBase
	{
		[ChildComponent(false)]
		protected FacebookButton facebook;
		[ChildComponent(false)]
		protected TwitterButton twitter;
		[ChildComponent(false)]
		protected LineButton line;
		[CurrentComponent]
		protected ScreenShot screenShot;

		protected void SetScreenShot(string message)
		{
			SetScreenShot(message, (texture) => {});
		}

		protected void SetScreenShot(string message, System.Action<Texture2D> callBack)
		{
			facebook.message = message;
			twitter.message = message;
			line.message = message;

			screenShot.Execute(texture => {
				facebook.texture = texture;
				twitter.texture = texture;
				line.texture = texture;
				callBack(texture);
			});
		}
	}
}
