/*
 * Types a staff message for a challenge one character at a time once the dialog has opened, then
 * flashes an arrow. The clicked flag links these steps. The first OK sets it, which stops the
 * typing early and shows the full text. Only an OK pressed while the flag is set closes the
 * dialog.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Models;
	using LSLibrary.AttributeLoader;
	using GoogleFu;

	public class ChallengeManufacture : DialogOneButtonBase
	{
		[ChildComponent("Arrow", false)]
		private Image arrow;

		[ChildComponent("StaffLabel", false)]
		private Text staffLabel;

		[ChildComponent("TitleLabel", false)]
		private TextLocalize titleLocalize;

		[ChildComponent("ChallengeImage", false)]
		private Image challengeImage;

		[TagComponent("Se", "Text")]
		private PlaySe textSe;

		private bool clicked;
		private string text;

		public void Initialize(Models.Challenge challenge)
		{
			arrow.gameObject.SetActive(false);
			text = global::Localize.SharedInstance.GetText(challenge.Row._stafflocalizeid);
			titleLocalize.UpdateText(challenge.Row._titlelocalizeid);
			challengeImage.sprite = ChallengeUtility.GetSpriteFromResourcesPrefab(challenge.Row._challengeimage);
		}

		protected override void Start()
		{
			// Opened is assigned before base.Start begins the open tween, whose completion calls
			// it.
			Opened = () =>
			{
				StartCoroutine("AddText");
			};
			base.Start();
		}

		private IEnumerator AddText()
		{
			// Literal backslash-n sequences in the localized text become real line breaks before
			// typing starts.
			text = text.Replace("\\n", "\n");

			foreach (var one in text)
			{
				textSe.PlayOneShot();

				staffLabel.text += one;
				// At 0.05 seconds per character, a 40-character message takes about two seconds to
				// type.
				yield return new WaitForSeconds(0.05f);

				if (clicked)
				{
					break;
				}
			}

			clicked = true;

			staffLabel.text = text;

			StartCoroutine("FlashArrow");
		}

		private IEnumerator FlashArrow()
		{
			while (true)
			{
				arrow.gameObject.SetActive(true);
				yield return new WaitForSeconds(0.5f);

				arrow.gameObject.SetActive(false);
				yield return new WaitForSeconds(0.5f);
			}
		}

		public override void OnOk()
		{
			if (clicked)
			{
				base.OnOk();
			}
			else
			{
				clicked = true;
			}
		}
	}
}
