/*
 * Click handler that only writes a log line.
 */
using UnityEngine;

public class SettingButton : MonoBehaviour {
  public void OnClick() {
    Debug.Log("SettingButton Click");
  }
}
