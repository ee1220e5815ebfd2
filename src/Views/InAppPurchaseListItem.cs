/*
 * List item for one store product. Initialize stores the row and asks the store inventory for that
 * product's details by Android id. It fills in the price, title, description and image from them.
 * An id the inventory does not know only logs an error and leaves the labels as they are. CanBuy
 * is always true for these items.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;
using GoogleFu;
using Ad;

namespace Views
{
	public class InAppPurchaseListItem : BuyableListItemBase
	{
		const string DOUBLE_EXP_ID = "com.miveno.corporateslave.iaps.doubleexp";

		[ChildComponent("Exp", false)]
		Text expLabel;
		[ChildComponent("Price", false)]
		Text priceLabel;
		[ChildComponent("Title", false)]
		Text titleLabel;
		[ChildComponent(false)]
		Image image;

		[SerializeField]
		Sprite normalSprite;

		public GoogleFu.InAppPurchaseRow Row
		{
			private set;
			get;
		}

		public void Initialize(GoogleFu.InAppPurchaseRow row)
		{
			Row = row;
			var product = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(Row._androidid);
			if (product != null)
			{
				Debug.Log(string.Format("{0} {1} {2} {3}", product.SKU, product.price, product.title, product.description));
				priceLabel.text = product.price;
				SetExpLabel(product.description);
			}
			else{
				Debug.LogError("unregisterd item");
			}
		}

		protected override bool CanBuy()
		{
			return true;
		}

		private void SetExpLabel(string description)
		{
			// The double-experience product keeps the prefab's image and gets the gold title;
			// every other product gets the normal title and normalSprite.
			if (Row._androidid == DOUBLE_EXP_ID)
			{
				titleLabel.text = Localize.SharedInstance.GetText(GoogleFu.Localize.rowIds.InAppPurchaseListItemTitleGold);
			}
			else
			{
				titleLabel.text = Localize.SharedInstance.GetText(GoogleFu.Localize.rowIds.InAppPurchaseListItemTitleNormal);
				image.sprite = normalSprite;
			}
			expLabel.text = description;
		}
	}
}
