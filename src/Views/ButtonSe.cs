/*
 * Base for buttons that play the shared Click sound. Overrides call base.OnClick before their own
 * action.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

namespace Views {
  public class ButtonSe : MonoBehaviour {
    [TagComponent("Se", "Click")]
    PlaySe clickSe;

    public virtual void OnClick() {
      clickSe.Play();
    }
  }
}
