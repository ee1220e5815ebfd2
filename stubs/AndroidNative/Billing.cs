// Stan's Android Native plugin, Google Play billing: plain stand-in that answers unpaid. A purchase
// always ends in a failed result (user canceled, or already owned for a product a test bought and
// nothing consumed); only a test's SimulatePurchase makes one succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	public const string ON_BILLING_SETUP_FINISHED = "on_billing_setup_finished";
	public const string ON_RETRIEVE_PRODUC_FINISHED = "on_retrieve_produc_finished";
	public const string ON_PRODUCT_PURCHASED = "on_product_purchased";
	public const string ON_PRODUCT_CONSUMED = "on_product_consumed";

	readonly AndroidInventory _inventory = new AndroidInventory();

	public AndroidInventory inventory { get { return _inventory; } }

	/// <summary>
	/// Reports setup success at once, within the call, with no public key or store connection
	/// involved; the plugin reports the result later, from Google Play's billing service.
	/// </summary>
	public void loadStore() {
		dispatch(ON_BILLING_SETUP_FINISHED, new BillingResult(AndroidNativeBillingResponseCode.OK, "Setup successful."));
	}

	// Products from AndroidNativeSettings.Instance.InAppProducts, with placeholder texts.
	public void retrieveProducDetails() {
		foreach (var SKU in AndroidNativeSettings.Instance.InAppProducts) {
			if (inventory.GetProductDetails(SKU) == null) {
				inventory.products.Add(new GoogleProductTemplate { SKU = SKU, title = SKU, description = SKU, price = "-", priceCurrencyCode = "" });
			}
		}
		dispatch(ON_RETRIEVE_PRODUC_FINISHED, new BillingResult(AndroidNativeBillingResponseCode.OK, "Inventory refresh done."));
	}

	// Always answers unpaid: nothing is bought or granted; an owned product answers already owned, as the store does.
	public void purchase(string SKU) {
		var owned = inventory.purchases.Find(p => p.SKU == SKU);
		if (owned != null) {
			dispatch(ON_PRODUCT_PURCHASED, new BillingResult(AndroidNativeBillingResponseCode.ITEM_ALREADY_OWNED, "Item already owned.", owned));
			return;
		}
		var canceled = new GooglePurchaseTemplate { SKU = SKU, state = GooglePurchaseState.Canceled };
		dispatch(ON_PRODUCT_PURCHASED, new BillingResult(AndroidNativeBillingResponseCode.USER_CANCELED, "User canceled.", canceled));
	}

	// Test entry point only: answers a successful purchase of SKU, as the store would after payment.
	public void SimulatePurchase(string SKU) {
		var bought = new GooglePurchaseTemplate {
			SKU = SKU, state = GooglePurchaseState.Purchased, time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
			orderId = "test." + SKU, token = "test", signature = "", packageName = "", developerPayload = "", originalJson = "{}"
		};
		inventory.purchases.Add(bought);
		dispatch(ON_PRODUCT_PURCHASED, new BillingResult(AndroidNativeBillingResponseCode.OK, "Purchase successful.", bought));
	}

	public void consume(string SKU) {
		var owned = inventory.purchases.Find(p => p.SKU == SKU);
		if (owned != null) inventory.purchases.Remove(owned);
		dispatch(ON_PRODUCT_CONSUMED, owned != null
			? new BillingResult(AndroidNativeBillingResponseCode.OK, "Consumed.", owned)
			: new BillingResult(AndroidNativeBillingResponseCode.ITEM_NOT_OWNED, "Item not owned.", new GooglePurchaseTemplate { SKU = SKU }));
	}
}

public class AndroidInventory {
	readonly List<GoogleProductTemplate> _products = new List<GoogleProductTemplate>();
	readonly List<GooglePurchaseTemplate> _purchases = new List<GooglePurchaseTemplate>();

	public List<GoogleProductTemplate> products { get { return _products; } }
	public List<GooglePurchaseTemplate> purchases { get { return _purchases; } }

	public GoogleProductTemplate GetProductDetails(string SKU) {
		return _products.Find(p => p.SKU == SKU);
	}
}

public class AndroidNativeBillingResponseCode {
	public const int OK = 0;
	public const int USER_CANCELED = 1;
	public const int ITEM_ALREADY_OWNED = 7;
	public const int ITEM_NOT_OWNED = 8;
}

public class BillingResult {
	public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null) {
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	public int response { get; private set; }
	public string message { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }
	public bool isSuccess { get { return response == AndroidNativeBillingResponseCode.OK; } }
	public bool isFailure { get { return !isSuccess; } }
}

public enum GooglePurchaseState { Purchased, Canceled, Refunded }

public class GoogleProductTemplate {
	public string SKU, title, description, price, priceCurrencyCode;
	public long priceAmountMicros;
}

public class GooglePurchaseTemplate {
	public string SKU, orderId, packageName, developerPayload, token, signature, originalJson;
	public long time;
	public GooglePurchaseState state;
}

// The in-app product ids; empty unless a host adds them.
public class AndroidNativeSettings : ScriptableObject {
	static AndroidNativeSettings instance;

	public List<string> InAppProducts = new List<string>();

	public static AndroidNativeSettings Instance {
		get {
			// The plugin loads its settings asset from Resources; this stub always makes a new
			// empty instance, so it has no products until a host adds them.
			if (instance == null) instance = CreateInstance<AndroidNativeSettings>();
			return instance;
		}
	}
}
