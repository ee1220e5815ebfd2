/*
 * Bridges the Android billing plugin to the game's player data. Start registers listeners and
 * loads the store. The setup callback then requests product details and logs what the inventory
 * holds. Each purchase callback grants its reward to the shared player, consumes every SKU except
 * the double-experience one, and saves. Finished and AlreadyOwned are static events that let other
 * code wait for a purchase flow to end.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using Models;
using UnionAssets.FLE;

public class AndroidStoreManager : MonoBehaviour {
  public const string DOUBLE_EXP_ID = "com.miveno.corporateslave.iaps.doubleexp";
  public const string PURCHASE_CHARGE_ID = "com.miveno.corporateslave.iaps_charge";

  /// <summary>
  /// Waits one frame, then registers both listeners before loadStore, so the setup and purchase
  /// results have a handler when they arrive.
  /// </summary>
  IEnumerator Start() {
    yield return null;
    Debug.Log("AndroidStoreManger Initialize");
    AndroidInAppPurchaseManager.instance.addEventListener("on_product_purchased", onProductPurchased);
    AndroidInAppPurchaseManager.instance.addEventListener("on_billing_setup_finished", onBillingSetupFinished);
    AndroidInAppPurchaseManager.instance.loadStore();
  }

  /// <summary>
  /// Handles setup once, since it removes its own listener. On failure it only logs. On success it
  /// subscribes to the product-retrieval event before requesting details, then logs each configured
  /// SKU that the current inventory has details for.
  /// </summary>
  void onBillingSetupFinished(CEvent e) {
    BillingResult result = e.data as BillingResult;
    AndroidInAppPurchaseManager.instance.removeEventListener("on_billing_setup_finished", onBillingSetupFinished);
    if (result.isFailure) {
      Debug.Log("AndroidStoreManager onBillingSetupFinished: Failed");
    } else {
      AndroidInAppPurchaseManager.instance.addEventListener("on_retrieve_produc_finished", onRetriveProductsFinised);
      AndroidInAppPurchaseManager.instance.retrieveProducDetails();
      Debug.Log("AndroidStoreManager onBillingSetupFinished: " + result.response + " " + result.message);
      Debug.Log("@@@ " + AndroidInAppPurchaseManager.instance.inventory);
      Debug.Log("@@@ " + AndroidInAppPurchaseManager.instance.inventory.purchases.Count);
      Debug.Log("@@@ " + AndroidInAppPurchaseManager.instance.inventory.products.Count);
      foreach (var SKU in AndroidNativeSettings.Instance.InAppProducts) {
        Debug.Log("AndroidStoreManager " + SKU);
        var p = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(SKU);
        if (p != null) {
          Debug.Log(string.Format("AndroidStoreManager {0}, {1}, {2}, {3}, {4}, {5}"
            , p.title, p.price, p.description, p.SKU, p.priceAmountMicros, p.priceCurrencyCode));
        }
      }
    }
  }

  /// <summary>
  /// Raised through SafeInvoke with a null sender at the end of a purchase attempt, whether it
  /// succeeds, fails or the item is already owned.
  /// </summary>
  public static event System.EventHandler Finished;
  public static event System.EventHandler AlreadyOwned;

  void onProductPurchased(CEvent e) {
    BillingResult result = e.data as BillingResult;
    if (!result.isSuccess) {
      // An already-owned result raises Finished and AlreadyOwned, then falls through to the
      // reward, consume and save steps below as a success would.
      if (result.response == AndroidNativeBillingResponseCode.ITEM_ALREADY_OWNED) {
        Finished.SafeInvoke(null);
        AlreadyOwned.SafeInvoke(null);
      } else {
        Debug.Log("Failed product: " + result.response + " " + result.message + " " + result.purchase.state);
        Finished.SafeInvoke(null);
        return;
      }
    }
    var purchase = result.purchase;
    Debug.Log(string.Format("Purchase Info: {0} {1} {2} {3} {4} {5} {6} {7} {8}",
      purchase.SKU, purchase.state, purchase.time,
      purchase.token, purchase.signature, purchase.packageName,
      purchase.orderId, purchase.developerPayload, purchase.originalJson));

    var player = UnityUtility.SingletonMonoBehaviour<GameData>.SharedInstance.player;
    // Only the Purchased state grants anything. Refunded and other states skip the grant, but the
    // consume and save steps after the switch still run.
    switch (purchase.state) {
    case GooglePurchaseState.Purchased:
      if (purchase.SKU == DOUBLE_EXP_ID) {
        player.DoubleEarnExperience = true;
      } else if (purchase.SKU == PURCHASE_CHARGE_ID) {
        // Adds three charges and restarts their recovery timer. From 2 charges this gives 5.
        player.OrderOfTheBoss += 3;
        player.orderOfTheBossRecoverTimer.Reset();
      } else {
        // Any other SKU is matched against the InAppPurchase table by _androidid, and the first
        // matching row's _blackpoint is granted as experience. With no matching row, nothing is
        // granted.
        var inAppPurchase = GoogleFu.InAppPurchase.Instance.Rows.FirstOrDefault(t => t._androidid == purchase.SKU);
        if (inAppPurchase != null) {
          player.EarnExperience(inAppPurchase._blackpoint);
        }
      }
      break;
    case GooglePurchaseState.Refunded:
      break;
    }

    // 消費型アイテム(PURCHASE_CHARGE/チャレンジチャージ)は
    // 購入後は消費したよ、と通知する必要がありますので、消費処理を呼びます。
    // この処理によってGoogle側で消費アイテムとして認識し、再度購入可能にします。
    if (purchase.SKU != DOUBLE_EXP_ID) {
      AndroidInAppPurchaseManager.instance.consume(purchase.SKU);
    }
    // Saves after the grant and the consume request, then raises Finished last so listeners see
    // the updated player.
    player.Save();
    Debug.Log("Success product: " + purchase.SKU + " is purchased");
    Finished.SafeInvoke(null);
  }


  /// <summary>
  /// Removes its own listener so it runs once per retrieval request, and only logs the outcome.
  /// </summary>
  void onRetriveProductsFinised(CEvent e) {
    BillingResult result = e.data as BillingResult;
    AndroidInAppPurchaseManager.instance.removeEventListener("on_retrieve_produc_finished", onRetriveProductsFinised);

    if (result.isSuccess) {
      Debug.Log("Success Billing init complete inventory contains: " + AndroidInAppPurchaseManager.instance.inventory.products.Count + " products");
    } else {
      Debug.Log("Failed Billing init");
    }
  }
}
