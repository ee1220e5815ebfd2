/*
 * Failure dialog for one staff. Initialize loads child references, shows the row's failure image
 * and cause, prepares the next-attempt text, fades out the stage music and plays the first failure
 * sound. The banner fades to 0.75 alpha and then grows to four times its size, each over 1 second,
 * and the second sound plays at the 1-second mark. The first OK swaps the cause text for the
 * next-attempt text; only a second OK reaches the base dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;
using GoogleFu;
using Controllers;
using Models;

namespace Views
{
	public class StaffFailed : SnsScreenShotDialog 
	{
		const string RESOURCES_FOLDER = "TexturePrefabs/StaffFails";

		[TagComponent("StageBgm", "")]
		private StageBgm stageBgm;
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

		[ChildComponent(false)]
		private Outline outLine;
		[ChildComponent("Banner", false)]
		private Image banner;

		GoogleFu.StaffRow Row;

		public StaffFailed()
		{
		}

		public void Initialize(Models.Staff staff)
		{
			AttributeLoader.Load(this);

			Row = staff.Row;

			failedImage.sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_FOLDER, Row._failedimage);
			nextLocalize.Modify = (text)=>
			{
				int exp = GameData.SharedInstance.player.CurrentStageData._bankruptbonusexperience;
				// The percentages are cast to int, so 42.9 shows as 42. The experience is read
				// from the current stage data each time the text is formatted.
				return string.Format(text, (int)staff.Percentage, (int)staff.NextPercentage, exp);
			};
			nextLocalize.UpdateText();
			causeLocalize.UpdateText(Row._failedlocalizeid);

			stageBgm.FadeOut();
			failSe.Play();

			var scaleTween = new GoTween(banner.transform, 1f, new GoTweenConfig().scale(new Vector3(4f, 4f, 1f), false).setEaseType(GoEaseType.CircOut));
			var alphaTween = new GoTween(banner, 1f, new GoTweenConfig().colorProp("color", new Color(1f, 1f, 1f, 0.75f), false).setEaseType(GoEaseType.CircOut));
			var chain = new GoTweenChain();
			chain.append(alphaTween).append(scaleTween);
			chain.play();

			Invoke("ShowBanner", 1f);
		}

        protected override void Start()
        {
            base.Start();
            
			// Opened, set after base.Start, formats the row's title into the share text and passes
			// it to SetScreenShot.
			Opened = (() =>
				{
                    string text = Localize.SharedInstance.GetText(GoogleFu.Localize.rowIds.SnsStaffFailed);
                    string name = Localize.SharedInstance.GetText(Row._titlelocalizeid);
                    text = string.Format(text, name);
                    SetScreenShot(text);
				});
		}

		void ShowBanner()
		{
			failSe2.Play();
		}

		public override void OnOk()
		{
			// The Outline's enabled flag marks the first press. Turning it off makes the next
			// press fall through to base.OnOk.
			if(outLine.enabled)
			{
				outLine.enabled = false;

				nextLocalize.gameObject.SetActive(true);
				causeLocalize.gameObject.SetActive(false);

				okLocalize.UpdateText(GoogleFu.Localize.rowIds.ChallengeFailedButton);
			}
			else
				base.OnOk();
		}
	}
}
