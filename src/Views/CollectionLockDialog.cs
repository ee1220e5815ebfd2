/*
 * A one-button dialog for a collection entry that has not been added yet. It shows the entry's
 * hint and lock title, and reveals a review option only for the first row.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using LSLibrary.AttributeLoader;
	using GoogleFu;

	public class CollectionLockDialog : DialogOneButtonBase, ICollectionDialog
	{
		public CollectionRow Row { get; private set; }

		[TagComponent("Se", "Return")]
		private PlaySe se;

		[ChildComponent("hintLabel2", false)]
		private TextLocalize hintLocalize;

		[ChildComponent("lockTitleLabel", false)]
		private TextLocalize lockTitleLocalize;

		[ChildComponent("Review", true)]
		private GameObject reviewObj;

		[TagComponent("Review", "")]
		private Review review;

		public void Initialize(CollectionRow row)
		{
			Row = row;
			// This is set before Start so the random story is not paused.
			autoRandomStoryControll = false;
		}

		protected override void Start()
		{
			base.Start();

			hintLocalize.UpdateText(Row._hintlocalizeid);
			lockTitleLocalize.UpdateText(Row._locktitlelocalizeid);

			if (Row.GetIndex() == 0)
			{
				reviewObj.SetActive(true);
			}
		}

		protected override void PlayOkSe()
		{
			se.Play();
		}

		/// <summary>
		/// Shows the review prompt, then closes through the normal OK path, which also plays its
		/// sound.
		/// </summary>
		public void OnReviewClick()
		{
			review.Show();
			OnOk();
		}
	}
}
