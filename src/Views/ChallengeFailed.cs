/*
 * Shows the failure screen for a challenge. It sets the failure image and cause text, prepares the
 * next-attempt text, fades out the stage music and plays a failure sound. A tween chain fades the
 * banner's alpha and then scales it up; when the chain completes, it builds a localized share
 * message containing the challenge title and hands it to SetScreenShot. OK works in two steps: the
 * first press swaps the cause text for the next-attempt text, and the second closes the dialog.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using Models;
	using LSLibrary.AttributeLoader;
	using GoogleFu;

	public class ChallengeFailed : SnsScreenShotDialog
	{
		[TagComponent("StageBgm", "")]
		private Controllers.StageBgm stageBgm;

		[TagComponent("Se", "ChallengeFail")]
		private PlaySe failSe;

		[TagComponent("Se", "ChallengeFail2")]
		private PlaySe failSe2;

		[ChildComponent("FailedImage", false)]
		private Image failedImage;

		[ChildComponent("NextLabel", true)]
		private TextLocalize nextLocalize;

		[ChildComponent("CauseLabel", false)]
		private TextLocalize causeLocalize;

		[ChildComponent("OkLabel", false)]
		private TextLocalize okLocalize;

		[ChildComponent("Banner", false)]
		private Image banner;

		private ChallengeRow Row;

		public void Initialize(Models.Challenge challenge)
		{
			Row = challenge.Row;

			failedImage.sprite = ChallengeUtility.GetSpriteFromResourcesPrefab(Row._failedimage);

			// The placeholders are filled with the current and next percentages, truncated to int,
			// and the current stage's bankrupt bonus experience. For example, 42.7 is shown as 42.
			nextLocalize.Modify = (text) =>
			{
				var exp = GameData.SharedInstance.player.CurrentStageData._bankruptbonusexperience;
				return string.Format(text, (int)challenge.Percentage, (int)challenge.NextPercentage, exp);
			};
			nextLocalize.UpdateText();

			causeLocalize.UpdateText(Row._failedlocalizeid);

			stageBgm.FadeOut();

			failSe.Play();

			var bannerTween = new GoTween(banner.transform, 1, new GoTweenConfig().scale(new Vector3(4, 4, 1)).setEaseType(GoEaseType.CircOut));
			var alphaTween = new GoTween(banner, 1, new GoTweenConfig().colorProp("color", new Color(1, 1, 1, 0.75f)).setEaseType(GoEaseType.CircOut));

			var chain = new GoTweenChain();
			chain.append(alphaTween);
			chain.append(bannerTween);

			chain.setOnCompleteHandler((t) =>
			{
				var message = global::Localize.SharedInstance.GetText(GoogleFu.Localize.rowIds.SnsChallengeFaild);
				var challengeTitle = global::Localize.SharedInstance.GetText(Row._titlelocalizeid);
				message = string.Format(message, challengeTitle);
				SetScreenShot(message);
			});
			chain.play();

			// Each tween lasts one second and the chain runs them in sequence, so this second
			// sound plays just as the scaling starts. The method is called by name, so renaming
			// ShowBanner silences it.
			Invoke("ShowBanner", 1);
		}

		private void ShowBanner()
		{
			failSe2.Play();
		}

		public override void OnOk()
		{
			if (!nextLocalize.gameObject.activeSelf)
			{
				PlayOkSe();
				nextLocalize.gameObject.SetActive(true);
				causeLocalize.gameObject.SetActive(false);
				okLocalize.UpdateText(GoogleFu.Localize.rowIds.ChallengeFailedButton);
			}
			else
			{
				base.OnOk();
			}
		}
	}
}
