/*
 * Two-button dialog that shows a spinning light and plays a siren once it has opened; either
 * button turns the light off and stops the siren.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class ForceResetDialog : DialogTwoButtonBase 
	{
		[TagComponent("Se","Siren")]
		private PlaySe sirenSe;
		[ChildComponent("Light", true)]
		private GameObject light;

		private float angle;

		private void Awake()
		{
			Opened = () =>
			{
				light.SetActive(true);
				sirenSe.Source.Play();
			};

			Ok += HandleClose;
			Cancel += HandleClose;
		}

		private void HandleClose(object sender, System.EventArgs e)
		{
			sirenSe.Source.Stop();
		}

		private void Update()
		{
			light.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.back);

			// The step is 3 degrees per frame, not per second, and the angle wraps once it passes
			// 360: e.g. 359 becomes 362, then 2.
			angle += 3.0f;
			if (angle > 360)
			{
				angle -= 360;
			}
		}

		public override void OnOk ()
		{
			light.SetActive(false);
			base.OnOk ();
		}

		public override void OnCancel ()
		{
			light.SetActive(false);
			base.OnCancel ();
		}
	}
}
