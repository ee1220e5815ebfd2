/*
 * A two-button dialog that starts a challenge. It shows the player's OrderOfTheBoss count in its
 * remaining label, plays its own start sound on OK, and disables cancel while the tutorial flag is
 * false.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using LSLibrary.AttributeLoader;
	using Ad;
	using Models;
	using GoogleFu;

	public class ChallengeStart : DialogTwoButtonBase
	{
		[TagComponent("Se", "StartChallenge")]
		private PlaySe se;

		[ChildComponent("remainLabel", false)]
		private TextLocalize localization;

		[ChildComponent("Cancel", false)]
		private Button cancelButton;

		private Player Player
		{
			get
			{
				return GameData.SharedInstance.player;
			}
		}

		protected override void Start()
		{
			base.Start();

			localization.Modify = (text) =>
			{
				return string.Format(text, Player.OrderOfTheBoss);
			};
			localization.UpdateText();

			if (!Player.tutorial)
			{
				cancelButton.interactable = false;
			}
		}

		protected override void PlayOkSe()
		{
			se.Play();
		}
	}
}
