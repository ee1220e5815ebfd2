/*
 * A one-button dialog that shows a challenge's failure image and localized failure cause, both
 * taken from the challenge's row when Initialize runs.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using Models;
	using LSLibrary.AttributeLoader;
	using GoogleFu;

	public class ChallengeFailedCause : DialogOneButtonBase
	{
		[ChildComponent("FailedImage", false)]
		private Image failedImage;

		[ChildComponent("CauseLabel", false)]
		private TextLocalize causeLocalize;

		public void Initialize(Models.Challenge challenge)
		{
			var row = challenge.Row;
			failedImage.sprite = ChallengeUtility.GetSpriteFromResourcesPrefab(row._failedimage);
			causeLocalize.UpdateText(row._failedlocalizeid);
		}
	}
}
