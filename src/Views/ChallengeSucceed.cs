/*
 * A success dialog that plays one sound at once and a second when it has opened. It then shows a
 * light that turns half a degree per frame until OK hides it.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using LSLibrary.AttributeLoader;
	using GoogleFu;

	public class ChallengeSucceed : DialogOneButtonBase
	{
		[TagComponent("Se", "ChallengeSuccess")]
		private PlaySe successSe;

		[TagComponent("Se", "ChallengeSuccess2")]
		private PlaySe successSe2;

		[ChildComponent("BonusLabel", false)]
		private TextLocalize bonusLabel;

		[ChildComponent("Light", true)]
		private GameObject light;

		private float angle;

		public void Initialize(ChallengeRow row)
		{
			AttributeLoader.Load(this, true);

			// Uses the row's success experience while the tutorial flag is true, and otherwise the
			// first constants row's tutorial experience.
			bonusLabel.Modify = (text) =>
			{
				if (Models.GameData.SharedInstance.player.tutorial)
				{
					return string.Format(text, row._succeedexperience);
				}
				else
				{
					return string.Format(text, Constants.Instance.Rows[0]._tutorialearnexperience);
				}
			};

			successSe.Play();
			Opened = () =>
			{
				successSe2.Play();
				light.SetActive(true);
			};
		}

		private void Update()
		{
			light.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.back);
			angle += 0.5f;
			// Wrapping keeps the angle between 0 and 360 rather than growing without limit.
			if (angle > 360f) angle -= 360f;
		}

		public override void OnOk()
		{
			light.SetActive(false);
			base.OnOk();
		}
	}
}
