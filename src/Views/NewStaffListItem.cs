/*
 * Draws one staff entry in the shop: texts, price, sales amount and face image. It redraws
 * whenever the player's staff list changes while the item is enabled, and the base class uses
 * CanBuy to check whether the player can pay the row's price.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class NewStaffListItem : BuyableListItemBase 
	{
		const string RESOURCES_PATH = "TexturePrefabs/StaffList";

		[SerializeField]
		private Sprite openBackground;
		[SerializeField]
		private Sprite closeBackground;

		[ChildComponent("Group", false)]
		private GameObject group;
		[ChildComponent("Image", false)]
		private Image backgroundImage;
		[ChildComponent(false)]
		private Button button;
		[ChildComponent("Title", false)]
		private Text titleLabel;
		[ChildComponent("Description", false)]
		private Text descriptionLabel;
		[ChildComponent("Face", false)]
		private Image faceImage;
		[ChildComponent("Seal", false)]
		private Image sealImage;
		[ChildComponent("Price", false)]
		private TextLocalize priceLocalize;
		[ChildComponent("Price", false)]
		private Text priceLabel;
		[ChildComponent("Sales", false)]
		private TextLocalize salesLocalize;

		private PlaySe clickSe;

		public GoogleFu.StaffRow Row { get; private set; }

		public void Initialize(GoogleFu.StaffRow row)
		{
			Row = row;

			UpdateView();
		}

		protected override bool CanBuy()
		{
			return Player.CanSpend(Row._price);
		}

		/// <summary>
		/// Starts from the owned look: open background, seal shown, button disabled and the normal
		/// face. Only a row that is not the first and not yet owned leaves that look. If its
		/// previous row is not owned either, it gets the closed background and its group is hidden.
		/// Otherwise it becomes the next purchasable entry, with the lock face, the seal hidden and
		/// the button enabled. The first row therefore always keeps the owned look.
		/// </summary>
		void UpdateView()
		{
			var image = Row._normalimage;

			titleLabel.text = Localize.SharedInstance.GetText(Row._titlelocalizeid);
			descriptionLabel.text = Localize.SharedInstance.GetText(Row._descriptionlocalizeid);

			// UpdateText is called right after each Modify so the text is redrawn with the new
			// format.
			priceLocalize.Modify = text=>string.Format(text, Row._price);
			priceLocalize.UpdateText();

			salesLocalize.Modify = text=>string.Format(text, Row._salesamount);
			salesLocalize.UpdateText();

			sealImage.gameObject.SetActive(true);

			titleLabel.color = Color.blue;
			descriptionLabel.color = Color.black;
			priceLabel.color = Color.red;

			button.interactable = false;

			backgroundImage.sprite = openBackground;
			if(Row.GetIndex() != 0 && !Player.Contains(Row))
			{
				if(!Player.Contains(Row.GetPrev()))
				{
					backgroundImage.sprite = closeBackground;
					group.SetActive(false);
				}
				else
				{
					titleLabel.color = Color.black;
					descriptionLabel.color = Color.black;

					image = Row._lockimage;

					button.interactable = true;

					group.SetActive(true);
					sealImage.gameObject.SetActive(false);
				}
			}

			faceImage.sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_PATH, image);
		}

		void HandleUpdateStaffs (object sender, System.EventArgs e)
		{
			UpdateView();
		}

		void OnEnable()
		{
			Player.UpdateStaffList += HandleUpdateStaffs;
		}

		void OnDisable()
		{
			Player.UpdateStaffList -= HandleUpdateStaffs;
		}
	}
}
