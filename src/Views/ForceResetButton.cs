/*
 * Reset button whose image shows in debug mode, or when the player is on stage 6 with at least
 * three clears. Clicking opens a confirmation dialog.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;
using UnityUtility;
using Models;

namespace Views {
  public class ForceResetButton : ButtonSe {

    [SerializeField]
    bool debug;

    [ResourcesObject("Prefabs/ForceResetDialog")]
    ForceResetDialog forceResetDialogPrefab;

    [ResourcesObject("Prefabs/EndingSelect")]
    EndingSelect endingSelectPrefab;

    [TagComponent("DialogCanvas")]
    RectTransform parent;

    [ChildComponent(false)]
    UnityEngine.UI.Image image;

    void Start() {
      if (debug) {
        image.gameObject.SetActive(true);
      } else {
        var player = UnityUtility.SingletonMonoBehaviour<GameData>.SharedInstance.player;
        if (player.Stage == 6 && player.ClearCount > 2) {
          image.gameObject.SetActive(true);
        } else {
          image.gameObject.SetActive(false);
        }
      }
    }
    public override void OnClick() {
      base.OnClick();

      var dialog = Instantiate<ForceResetDialog>(forceResetDialogPrefab);
      dialog.transform.SetParent(parent);
      dialog.transform.Reset();
      // Confirming turns fever off and opens the ending selector. It is parented with
      // worldPositionStays false so it keeps its local layout under the canvas.
      dialog.Ok += (sender, e) => {
        UnityUtility.SingletonMonoBehaviour<GameData>.SharedInstance.player.Fever = false;
        var endingSelect = Instantiate<EndingSelect>(endingSelectPrefab);
        endingSelect.transform.SetParent(parent, false);
        endingSelect.transform.Reset();
      };
    }
  }
}
