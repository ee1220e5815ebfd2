/*
 * Shows one purchase row for raising the staff count and keeps it in step with the player's
 * current count. Initialize stores the row, draws it, and fills the price and count into the
 * localized texts. While the item is enabled, each UpdateStaffSpawnCount event redraws it, and the
 * base class asks CanBuy whether the player can pay.
 */
using UnityEngine;
using UnityEngine.UI;
using Models;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class AddStaffListItem : BuyableListItemBase
	{
		[SerializeField]
		private Sprite openBackground;
		[SerializeField]
		private Sprite closeBackground;

		[ChildComponent(false)]
		private Button button;
		[ChildComponent("Background", false)]
		private Image background;
		[ChildComponent("Seal", false)]
		private Image seal;
		[ChildComponent("Price", false)]
		private TextLocalize priceLocalize;
		[ChildComponent("Description", false)]
		private TextLocalize descriptionLocalize;
		[ChildComponent("Group", false)]
		private GameObject group;

		private PlaySe clickSe;

		public GoogleFu.StaffCountRow Row { get; private set; }

		public void Initialize(GoogleFu.StaffCountRow row)
		{
			Row = row;

			UpdateView();

			priceLocalize.Modify = text => string.Format(text, row._price);
			descriptionLocalize.Modify = text => string.Format(text, row._count);
		}

		protected override bool CanBuy()
		{
			return Player.CanSpend(Row._price);
		}

		/// <summary>
		/// Picks one of three states by comparing the row's count with Player.StaffSpawnCount. With
		/// a spawn count of 2, rows of count 1 and 2 show the seal and are disabled, and count 3 is
		/// the only buyable row. Count 4 and above show the closed background with the group
		/// hidden.
		/// </summary>
		void UpdateView()
		{
			if(Row._count <= Player.StaffSpawnCount)
			{
				background.sprite = openBackground;

				group.SetActive(true);
				seal.gameObject.SetActive(true);
				button.interactable = false;
			}
			else if(Row._count == Player.StaffSpawnCount + 1)
			{
				background.sprite = openBackground;

				group.SetActive(true);
				seal.gameObject.SetActive(false);
				button.interactable = true;
			}
			else
			{
				background.sprite = closeBackground;

				group.SetActive(false);
				button.interactable = false;
			}
		}

		void HandleUpdateStaffCount (object sender, System.EventArgs e)
		{
			UpdateView();
		}

		void OnEnable()
		{
			Player.UpdateStaffSpawnCount += HandleUpdateStaffCount;
		}

		void OnDisable()
		{
			Player.UpdateStaffSpawnCount -= HandleUpdateStaffCount;
		}
	}
}
