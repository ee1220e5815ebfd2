/*
 * Plays its sound effect on click, applying the shared sound-effect mute first.
 */
using UnityEngine;

public class PlayButtonSe : PlaySe {
  void OnClick() {
    Debug.Log("OnClick");
    SetMute(mute);
    Play();
  }
}
