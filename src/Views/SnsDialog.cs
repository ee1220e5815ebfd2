/*
 * Share dialog for a stage screenshot. Start picks one of six random share texts, hands it to the
 * screenshot helper and shows the capture as the preview image once it arrives. When the
 * RemoteAdShare checker's Status is true, the line button is hidden during stage fever. The OK
 * sound is replaced by the Return sound.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class SnsDialog : SnsScreenShotDialog
	{
		[TagComponent("Se", "Return")]
		private PlaySe se;
		[ChildComponent("ShareImage", false)]
		private UnityEngine.UI.Image image;
		[TagComponent("RemoteAdShare", "")]
		private RemoteAdVisibleChecker remoteAdShare;

		private Models.Player Player
		{
			get
			{
				return Models.GameData.SharedInstance.player;
			}
		}

		protected override void Start()
		{
			base.Start();

			var text = Localize.SharedInstance.GetText(GetRandomId());
			SetScreenShot(
				text,
				texture => {
					image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
					image.SetNativeSize();
				});

			if (remoteAdShare.Status)
			{
				line.gameObject.SetActive(!Player.StageFever);
			}
		}

		GoogleFu.Localize.rowIds GetRandomId()
		{
			var ids = new[]{
				GoogleFu.Localize.rowIds.SnsStageRandom01,
				GoogleFu.Localize.rowIds.SnsStageRandom02,
				GoogleFu.Localize.rowIds.SnsStageRandom03,
				GoogleFu.Localize.rowIds.SnsStageRandom04,
				GoogleFu.Localize.rowIds.SnsStageRandom05,
				GoogleFu.Localize.rowIds.SnsStageRandom06,
			};
			// Random.Range with ints excludes the maximum, so the index runs from 0 to 5.
			return ids[Random.Range(0, ids.Length)];
		}

		public override void OnOk()
		{
			base.OnOk();
		}

		protected override void PlayOkSe()
		{
			se.Play();
		}
	}
}
