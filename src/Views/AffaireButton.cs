/*
 * Plays the click sound through the base class, then instantiates the Affaire prefab under the
 * dialog canvas and resets its transform.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;
using UnityUtility;

namespace Views {
  public class AffaireButton : ButtonSe {
    [TagComponent("DialogCanvas")]
    Transform target;

    [ResourcesObject("Prefabs/Affaire")]
    GameObject affaire;

    public override void OnClick() {
      base.OnClick();

      var obj = InstantiateUtilities.Instantiate<GameObject>(affaire);
      obj.transform.SetParent(target);
      obj.transform.Reset();
    }
  }
}
