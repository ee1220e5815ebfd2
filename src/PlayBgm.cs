/*
 * Background music player. It starts playback after an optional delay unless the sound is already
 * playing. It keeps its own static mute flag, separate from PlaySe's, and applies it on start, so
 * music created after SetMuteAll still obeys it.
 */
using System.Collections;
using UnityEngine;

public class PlayBgm : PlaySound {
  [SerializeField]
  float delayTime;

  protected static bool mute;

  [SerializeField]
  bool playOnStart = true;

  IEnumerator Start() {
    if (!playOnStart) yield break;
    if (Source.isPlaying) yield break;

    yield return new WaitForSeconds(delayTime);

    SetMute(mute);
    Play();
  }

  /// <summary>
  /// Hides the protected base Play to expose it publicly.
  /// </summary>
  public new void Play() {
    base.Play();
  }

  public static void SetMuteAll(bool mute) {
    PlayBgm.mute = mute;
    // Only instances that exist now are updated. Later ones pick up the static flag when Start
    // runs.
    foreach (var p in FindObjectsOfType<PlayBgm>()) {
      p.SetMute(mute);
    }
  }
}
