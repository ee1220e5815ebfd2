/*
 * Draws the sales meters from the shared player. The black meter fills to the player's sales
 * percentage, and the white meter fills either to the remainder or to the white company's own
 * percentage. Each meter has a crane marker placed at its fill level. The component redraws on
 * every UpdateSalesAmount event and unsubscribes when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;
using System;

public class CenterGraph : MonoBehaviour {
  [SerializeField]
  bool link;

  [ChildComponent("BlackMeter", false)]
  Image blackMeter;

  [ChildComponent("WhiteMeter", false)]
  Image whiteMeter;

  [ChildComponent("BlackCrane", false)]
  Image blackCrane;

  [ChildComponent("WhiteCrane", false)]
  Image whiteCrane;

  Models.Player player;

  void Start() {
    AttributeLoader.Load(this, true);
    player = UnityUtility.SingletonMonoBehaviour<Models.GameData>.SharedInstance.player;
    player.UpdateSalesAmount += UpdateMeter;
    UpdateMeter(this, EventArgs.Empty);
  }

  void OnDestroy() {
    player.UpdateSalesAmount -= UpdateMeter;
  }

  /// <summary>
  /// Requires blackMeter, while the white meter and both cranes are optional. The crane's y
  /// position is the meter height times the fill, so a 400-high meter at 0.25 puts it at 100. A
  /// crane is hidden only at exactly full.
  /// </summary>
  void UpdateMeter(object sender, EventArgs e) {
    this.blackMeter.fillAmount = player.PercentageSalesAmount;

    if (blackCrane != null) {
      blackCrane.rectTransform.anchoredPosition = new Vector2(0.0f, this.blackMeter.rectTransform.sizeDelta.y * this.blackMeter.fillAmount);

      blackCrane.gameObject.SetActive(!(this.blackMeter.fillAmount == 1));
    }

    if(this.whiteMeter != null) {
      if (link) {
        // When linked, the two meters always sum to one, so black 0.3 gives white 0.7.
        this.whiteMeter.fillAmount = (1f - this.blackMeter.fillAmount);
      } else {
        this.whiteMeter.fillAmount = player.WhiteCompanyPercentageSalesAmount;
      }
      if (whiteCrane != null) {
        this.whiteCrane.rectTransform.anchoredPosition = new Vector2(0.0f, this.whiteMeter.rectTransform.sizeDelta.y * this.whiteMeter.fillAmount);

        this.whiteCrane.gameObject.SetActive(!(this.whiteMeter.fillAmount == 1));
      }
    }
  }
}
