/*
 * Click opens the SNS dialog prefab under the dialog canvas and plays the screenshot sound. The
 * fields are located by tag and resource path as their attributes name.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;
using UnityUtility;
using Models;

public class SnsButton : MonoBehaviour {
  [TagComponent("DialogCanvas")]
  Transform dialogCanvas;

  [ResourcesObject("Prefabs/SnsDialog")]
  GameObject dialogPrefab;

  [TagComponent("Se", "ScreenShot")]
  PlaySe se;

  public void OnClick() {
    var dialog = InstantiateUtilities.Instantiate<GameObject>(dialogPrefab);
    dialog.transform.SetParent(dialogCanvas);
    dialog.transform.Reset();
    se.Play();
  }
}
