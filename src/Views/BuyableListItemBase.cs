/*
 * List item that plays the buy sound when CanBuy is true and the don't-buy sound otherwise.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

namespace Views {
  public abstract class BuyableListItemBase : ListItemBase {
    [TagComponent("Se", "Buy")]
    protected PlaySe buySe;

    [TagComponent("Se", "Don'tBuy")]
    protected PlaySe dontBuySe;

    protected abstract bool CanBuy();

    protected override PlaySe SelectSe() {
      return CanBuy() ? buySe : dontBuySe;
    }
  }
}
