/*
 * Runs the ending choice screen. Start locks input and fades the stage music out and the screen to
 * white. It then starts this screen's music, shows the choice group and fades back in before
 * unlocking. The white choice stays locked until the player has cleared at least once, unless
 * debug is set. OnBlack and OnWhite each lock input, fade the music and the screen to black over
 * three seconds, and then load their ending scene.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;
using Controllers;
using Ad;

namespace Views
{
	public class EndingSelect : UnityEngine.MonoBehaviour
	{
		[SerializeField]
		bool debug;

		[CurrentComponent]
		RectTransform rectTransform;

		[ChildComponent("White", true)]
		RectTransform whiteTransform;

		[ChildComponent("Black", true)]
		RectTransform blackTransform;

		[ChildComponent("White", true)]
		Button whiteButton;

		[ChildComponent("Black", true)]
		Button blackButton;

		[ChildComponent("Lock", true)]
		Image lockImage;

		[TagComponent("ScreenFade", "")]
		ScreenFade fade;

		[ChildComponent("Block", true)]
		Image block;

		[ChildComponent("Group", true)]
		GameObject group;

		[TagComponent("StageBgm", "")]
		StageBgm stageBgm;

		[TagComponent("Bgm", "EndSelect")]
		PlayBgm bgm;

		[TagComponent("ScreenFade", "")]
		ScreenFade screenFade;

		[TagComponent("RandomStory", "")]
		RandomStory randomStory;

		[TagComponent("IconManager", "")]
		IconManager iconManager;

		#region UnityEngine.MonoBehaviour implementation

		void Start()
		{
			block.enabled = true;

			var player = Models.GameData.SharedInstance.player;

			iconManager.Hide();
			randomStory.Stop();

			if (!debug)
			{
				// A ClearCount of 0 means no clear yet, so the white button is made
				// non-interactive and the lock image covers it.
				if (player.ClearCount < 1)
				{
					whiteButton.interactable = false;
					lockImage.gameObject.SetActive(true);
				}
				else
				{
					lockImage.gameObject.SetActive(false);
				}
			}

			// Each panel takes half of this screen's width, e.g. 1080 wide gives 540 to both;
			// their heights are kept.
			whiteTransform.sizeDelta = new Vector2(rectTransform.rect.width / 2, whiteTransform.sizeDelta.y);
			blackTransform.sizeDelta = new Vector2(rectTransform.rect.width / 2, blackTransform.sizeDelta.y);

			stageBgm.FadeOut();
			screenFade.FadeOut(Color.white, 1, () =>
				{
					bgm.Play();
					bgm.Volume = 0;
					bgm.Fade(1, 1);
					group.SetActive(true);
					screenFade.FadeIn(Color.white, 1, () =>
					{
						block.enabled = false;
					});
				});
		}

		#endregion

		public void OnBlack()
		{
			block.enabled = true;
			bgm.Fade(3, 0, () =>
				{
					// Volume is put back to 1 after stopping, so a later Play on this source is
					// audible again.
					bgm.Stop();
					bgm.Volume = 1;
				});
			fade.FadeOut(Color.black, 3, () =>
				{
					Application.LoadLevel("BlackEnd");
				});
		}

		public void OnWhite()
		{
			block.enabled = true;
			bgm.Fade(3, 0, () =>
				{
					bgm.Stop();
					bgm.Volume = 1;
				});
			fade.FadeOut(Color.black, 3, () =>
				{
					Application.LoadLevel("WhiteEnd");
				});
		}
	}
}
