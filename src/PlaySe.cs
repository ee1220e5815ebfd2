/*
 * Sound-effect player that reapplies the class-wide static mute before every play. Instances
 * created after SetMuteAll therefore stay muted too.
 */
using UnityEngine;

public class PlaySe : PlaySound {
  protected static bool mute;

  public new void Play() {
    SetMute(mute);
    base.Play();
  }

  public new void PlayOneShot() {
    SetMute(mute);
    base.PlayOneShot();
  }

  public static void SetMuteAll(bool mute) {
    PlaySe.mute = mute;
    foreach (var p in FindObjectsOfType<PlaySe>()) {
      p.SetMute(mute);
    }
  }
}
