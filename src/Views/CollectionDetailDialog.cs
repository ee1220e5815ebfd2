/*
 * A shareable detail dialog for one collection entry. Initialize only stores the row and opts out
 * of pausing the random story, so it must run before Start. Start then fills the title,
 * description, series and native-size image from that row. Once the dialog has opened, a localized
 * share message containing the entry's lock title is passed to SetScreenShot.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using LSLibrary.AttributeLoader;
	using GoogleFu;

	public class CollectionDetailDialog : SnsScreenShotDialog, ICollectionDialog
	{
		public CollectionRow Row { get; private set; }

		private const string RESOURCES_PATH = "TexturePrefabs";

		[TagComponent("Se", "Return")]
		private PlaySe se;

		[ChildComponent("titleLabel", false)]
		private TextLocalize titleLabel;

		[ChildComponent("descriptionLabel", false)]
		private TextLocalize descriptionLabel;

		[ChildComponent("seriesLabel", false)]
		private TextLocalize seriesLabel;

		[ChildComponent("DetailImage", false)]
		private Image detailImage;

		public void Initialize(CollectionRow row)
		{
			Row = row;

			// This must be set before base.Start reads it, so the random story is neither paused
			// while the dialog is open nor resumed on disable.
			autoRandomStoryControll = false;
		}

		protected override void Start()
		{
			base.Start();

			titleLabel.UpdateText(Row._titlelocalizeid);
			descriptionLabel.UpdateText(Row._descriptionlocalizeid);
			seriesLabel.UpdateText(Row._serieslocalizeid);
			detailImage.sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_PATH, Row._detailimage);
			detailImage.SetNativeSize();

			Opened = () =>
			{
				var message = global::Localize.SharedInstance.GetText(GoogleFu.Localize.rowIds.SnsCollection);
				var collectionTitle = global::Localize.SharedInstance.GetText(Row._locktitlelocalizeid);
				message = string.Format(message, collectionTitle);
				SetScreenShot(message);
			};
		}

		protected override void PlayOkSe()
		{
			se.Play();
		}
	}
}
