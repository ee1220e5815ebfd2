/*
 * Share dialog for a picked-up SNS item. Initialize must set the row before Start, which reads the
 * share text and post image from it and gives both to the Facebook and Twitter buttons. A
 * successful post on either button raises Post and then closes the dialog through OnOk.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class SnsDropItemDialog : DialogOneButtonBase
	{
		const string RESOURCES_PATH = "TexturePrefabs/Sns";

		[TagComponent("Se", "Return")]
		private PlaySe se;
		[ChildComponent(false)]
		private FacebookButton facebook;
		[ChildComponent(false)]
		private TwitterButton twitter;
		[CurrentComponent]
		private ScreenShot screenShot;
		[ChildComponent("ShareImage", false)]
		private UnityEngine.UI.Image image;

		private GoogleFu.SnsItemsRow Row;

		public event System.EventHandler Post;

		public void Initialize(GoogleFu.SnsItemsRow row)
		{
			Row = row;
		}

		protected override void Start()
		{
			base.Start();
			var message = Localize.SharedInstance.GetText(Row._snslocalizeid);

			facebook.message = message;
			twitter.message = message;

			image.sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_PATH, Row._postimagename);
			image.SetNativeSize();

			// Both buttons post the texture behind the loaded sprite.
			facebook.texture = image.sprite.texture;
			twitter.texture = image.sprite.texture;

			facebook.OnPostSucceded += HandleOnPostSucceded;
			twitter.OnPostSucceded += HandleOnPostSucceded;
		}

		protected override void PlayOkSe()
		{
			se.Play();
		}

		private void HandleOnPostSucceded()
		{
			Post.SafeInvoke(this);
			OnOk();
		}
	}
}
