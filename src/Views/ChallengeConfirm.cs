/*
 * Fills a two-button confirmation dialog from a challenge model: title and speech text, a success
 * percentage, an experience bonus and a small challenge image.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using LSLibrary.AttributeLoader;
	using Models;
	using GoogleFu;

	public class ChallengeConfirm : DialogTwoButtonBase
	{
		[ChildComponent("TitleLabel", false)]
		private TextLocalize titleLabel;

		[ChildComponent("SerifLabel", false)]
		private TextLocalize serifLabel;

		[ChildComponent("SuccessLabel", false)]
		private TextLocalize successLabel;

		[ChildComponent("BonusLabel", false)]
		private TextLocalize bonusLabel;

		[ChildComponent("ChallengeImage", false)]
		private Image challengeImage;

		[ChildComponent("Cancel", false)]
		private Button cancelButton;

		public void Initialize(Models.Challenge challenge)
		{
			var row = challenge.Row;

			titleLabel.UpdateText(row._titlelocalizeid);
			serifLabel.UpdateText(row._presidentlocalizeid);

			// The label's localized text is the format string, and the challenge percentage fills
			// its first placeholder each time the label is rendered.
			successLabel.Modify = (text) =>
			{
				Debug.Log(challenge.Percentage);

				return string.Format(text, challenge.Percentage);
			};

			// While the player's tutorial flag is true, the row's own success experience is shown.
			// While it is false, the first constants row's tutorial experience is shown instead.
			bonusLabel.Modify = (text) =>
			{
				if (GameData.SharedInstance.player.tutorial)
				{
					return string.Format(text, row._succeedexperience);
				}
				else
				{
					return string.Format(text, GoogleFu.Constants.Instance.Rows[0]._tutorialearnexperience);
				}
			};

			challengeImage.sprite = ChallengeUtility.GetSpriteFromResourcesPrefab(challenge.Row._minichallengeimage);

			// Cancelling is disabled while the tutorial flag is false.
			if (!GameData.SharedInstance.player.tutorial)
			{
				cancelButton.interactable = false;
			}
		}
	}
}
