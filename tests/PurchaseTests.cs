// In-app purchases: the Boot scene's AndroidStoreManager loads the store, the work-order screen's buy
// button opens the purchase screen, a tap asks billing (which answers unpaid), and only a test's
// SimulatePurchase makes the store manager grant an item.
using System;
using System.Linq;
using UnityEngine;
using Models;
using Xunit;
using V = Views;
using C = Controllers;

public class PurchaseTests : IDisposable
{
	/// <summary>
	/// The purchase table's rows in order; the theory cases index into this array.
	/// </summary>
	static readonly GoogleFu.InAppPurchaseRow[] rows = GoogleFu.InAppPurchase.Instance.Rows.ToArray();

	// The plugin's settings asset lists the products the store is asked about (static: put back in Dispose).
	public PurchaseTests()
	{
		// xUnit makes a new instance for each test and calls Dispose after it, so the products are
		// listed only during that one test.
		AndroidNativeSettings.Instance.InAppProducts.AddRange(rows.Select(r => r._androidid));
	}

	public void Dispose()
	{
		AndroidNativeSettings.Instance.InAppProducts.Clear();
	}

	static void Start()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		// Three frames let the scene's objects start before a test acts.
		Host.Frames(3);
	}

	/// <summary>Opens the work-order screen from the footer and taps its buy button.</summary>
	static V.InAppPurchase OpenStore()
	{
		// The footer button opens the work-order screen; two frames let it appear before its buy
		// button is tapped.
		MainScene.Tagged<V.AffaireButton>("FooterAffaire").OnClick();
		Host.Frames(2);
		UnityEngine.Object.FindObjectOfType<C.Affaire>().OnBuyClick();
		Host.Frames(2);
		return UnityEngine.Object.FindObjectOfType<V.InAppPurchase>();
	}

	static V.InAppPurchaseListItem Item(V.InAppPurchase store, string sku)
	{
		// Single throws when no item, or more than one, carries the sku.
		return store.GetComponentsInChildren<V.InAppPurchaseListItem>().Single(i => i.Row._androidid == sku);
	}

	[Fact]
	public void BuyButtonListsTheStoreProductsAndAnUnpaidTapGrantsNothing()
	{
		Start();
		var player = MainScene.Player;
		var store = OpenStore();
		// The purchase screen is parented to the dialog canvas.
		Assert.Same(MainScene.DialogCanvas, store.transform.parent);
		var items = store.GetComponentsInChildren<V.InAppPurchaseListItem>();
		// One list item per table row, in table order.
		Assert.Equal(rows.Select(r => r._id), items.Select(i => i.Row._id));
		foreach (var item in items)
		{
			var product = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(item.Row._androidid);
			Assert.Equal(product.price, Host.Get<UnityEngine.UI.Text>(item, "priceLabel").text);
			Assert.Equal(product.description, Host.Get<UnityEngine.UI.Text>(item, "expLabel").text);
			// The DOUBLE_EXP_ID item is the gold one: gold title and no sprite. Every other item
			// gets the normal title and the iap_normal sprite.
			var gold = item.Row._androidid == AndroidStoreManager.DOUBLE_EXP_ID;
			Assert.Equal(Localize.SharedInstance.GetText(gold ? GoogleFu.Localize.rowIds.InAppPurchaseListItemTitleGold
				: GoogleFu.Localize.rowIds.InAppPurchaseListItemTitleNormal), Host.Get<UnityEngine.UI.Text>(item, "titleLabel").text);
			Assert.Equal(gold ? null : "iap_normal", item.GetComponent<UnityEngine.UI.Image>().sprite?.name);
		}

		// One order left, so any grant from a tap would show as a change.
		player.OrderOfTheBoss = 1;
		int bp = player.Experience;
		// Billing answers unpaid, so no tap changes experience, orders or doubling, blocks the
		// interstitial or opens the already-owned dialog.
		foreach (var item in items) item.OnClick();
		Host.Frames(2);
		Assert.Equal(bp, player.Experience);
		Assert.Equal(1, player.OrderOfTheBoss);
		Assert.False(player.DoubleEarnExperience);
		Assert.False(MainScene.Tagged<Ad.Interstitial>("Interstitial").Block);
		Assert.Null(UnityEngine.Object.FindObjectOfType<V.AndroidAlreadyOwnedDialog>());

		// Closing removes the purchase screen but leaves the work-order screen open.
		store.GetComponent<C.InAppPurchase>().OnCloseClick();
		Host.Frames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<V.InAppPurchase>());
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<C.Affaire>());
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>
	/// Row 0 doubles earned experience and stays among the inventory's purchases; row 1 fills
	/// orders to 3; row 3 gives 500 BP. Only row 0 stays among the purchases, as the others are
	/// consumed.
	/// </summary>
	[Theory]
	[InlineData(0, true, 0, 0)]
	[InlineData(1, false, 3, 0)]
	[InlineData(3, false, 0, 500)]
	public void APaidPurchaseGrantsItsItemConsumesConsumablesAndSaves(int row, bool doubled, int orders, int bp)
	{
		Start();
		var player = MainScene.Player;
		player.OrderOfTheBoss = 0;
		// The recover timer runs, so a refill to 3 can be seen stopping it.
		player.orderOfTheBossRecoverTimer.Start();
		int before = player.Experience;
		var sku = rows[row]._androidid;
		AndroidInAppPurchaseManager.instance.SimulatePurchase(sku);
		Assert.Equal(doubled, player.DoubleEarnExperience);
		Assert.Equal(orders, player.OrderOfTheBoss);
		// The timer is invalid exactly when the orders are full at 3.
		Assert.Equal(orders == 3, !player.orderOfTheBossRecoverTimer.IsValid);
		Assert.Equal(before + bp, player.Experience);
		Assert.Equal(doubled, AndroidInAppPurchaseManager.instance.inventory.purchases.Any(p => p.SKU == sku));
		// A new Player loaded from the save folder shows the grant was saved, not just held in
		// memory.
		var saved = new Player();
		saved.Load();
		Assert.Equal(orders, saved.OrderOfTheBoss);
		Assert.Equal(before + bp, saved.Experience);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TappingAnOwnedItemOpensTheAlreadyOwnedDialog()
	{
		Start();
		// Owning the item first makes the later tap hit the already-owned path.
		AndroidInAppPurchaseManager.instance.SimulatePurchase(AndroidStoreManager.DOUBLE_EXP_ID);
		var store = OpenStore();
		Item(store, AndroidStoreManager.DOUBLE_EXP_ID).OnClick();
		Host.Frames(2);
		var dialog = UnityEngine.Object.FindObjectOfType<V.AndroidAlreadyOwnedDialog>();
		Assert.Same(MainScene.DialogCanvas, dialog.transform.parent);
		Assert.True(MainScene.Player.DoubleEarnExperience);
		Assert.False(MainScene.Tagged<Ad.Interstitial>("Interstitial").Block);

		// A closed screen no longer answers the store.
		store.GetComponent<C.InAppPurchase>().OnCloseClick();
		dialog.OnOk();
		Host.Frames(30);
		// A store purchase made after the screen has closed opens no dialog.
		AndroidInAppPurchaseManager.instance.purchase(AndroidStoreManager.DOUBLE_EXP_ID);
		Host.Frames(2);
		Assert.Null(UnityEngine.Object.FindObjectOfType<V.AndroidAlreadyOwnedDialog>());
		Assert.Empty(Engine.Exceptions);
	}
}
