/*
 * Wraps an AudioSource that is created lazily from a prefab on first access to Source. When
 * referencable is set, it first reuses any existing object tagged Sound whose clip matches the
 * prefab's clip, so several components can share one source. Otherwise it instantiates the prefab,
 * either as a child or kept across scene loads, and tags it Sound so later instances can find it.
 * It also offers mute, stop and a linear volume fade.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlaySound : MonoBehaviour {
  [SerializeField]
  protected GameObject soundPrefab;

  [SerializeField]
  bool createToChild;

  [SerializeField]
  bool referencable = true;

  bool created;

  /// <summary>
  /// Goes through Source, so reading or setting the volume creates the source if needed. A shared
  /// source's volume changes for every component using it.
  /// </summary>
  public float Volume {
    get {
      return Source.volume;
    }
    set {
      Source.volume = value;
    }
  }

  bool fading;

  AudioSource source;
  public AudioSource Source {
    get {
      if (source == null) {
        CreateAudioSource();
      }
      return source;
    }
  }

  /// <summary>
  /// Returns the first Sound-tagged object whose AudioSource clip equals the prefab's clip. Every
  /// tagged object is expected to carry an AudioSource.
  /// </summary>
  AudioSource FindReference() {
    var audiosource = soundPrefab.GetComponent<AudioSource>();
    var list = GameObject.FindGameObjectsWithTag("Sound");
    foreach (var element in list) {
      var element_audiosource = element.GetComponent<AudioSource>();
      if (audiosource.clip.Equals(element_audiosource.clip)) {
        return element_audiosource;
      }
    }
    return null;
  }

  bool CopyReference() {
    if (referencable) {
      var reference = FindReference();
      if (reference) {
        source = reference;
        return true;
      }
    }
    return false;
  }

  void CreateAudioSource() {
    if (CopyReference()) return;

    var reference = Instantiate(soundPrefab);
    this.source = reference.GetComponent<AudioSource>();

    if (createToChild) {
      reference.transform.parent = transform;
    } else {
      DontDestroyOnLoad(reference);
    }

    reference.tag = "Sound";
    // Set only when this component instantiated the source, never when it borrowed one.
    created = true;
  }

  void OnDestroy() {
    // Only a self-created, non-child source is destroyed, since a child is destroyed with its
    // parent and a borrowed one belongs to another component.
    if (created && !createToChild) {
      if (source != null) {
        if (source.gameObject != null) {
          Destroy(source.gameObject);
        }
      }
    }
  }

  protected void Play() {
    Source.Play();
  }

  protected void PlayOneShot() {
    Source.PlayOneShot(Source.clip, Source.volume);
  }

  public bool IsPlaying {
    get {
      // Checks the field first so this query never creates a source.
      return source != null && Source.isPlaying;
    }
  }

  public bool IsFading {
    get {
      return fading;
    }
  }

  public void Stop() {
    Source.Stop();
  }

  public void SetMute(bool mute) {
    Source.mute = mute;
  }

  public Coroutine Fade(float time, float to) {
    return Fade(time, to, () => { });
  }

  public Coroutine Fade(float time, float to, Action finished) {
    fading = true;
    return StartCoroutine(_Fade(time, to, finished));
  }

  /// <summary>
  /// Moves the volume linearly from its current value. From 1 to 0 over 2 seconds the rate is -0.5
  /// per second, giving 0.5 at t=1. When time is zero the loop is skipped and the volume jumps to
  /// the target. The fading flag clears and the callback runs only after the final value is set.
  /// </summary>
  IEnumerator _Fade(float time, float to, Action finished) {
    var current = Source.volume;
    var volumePerSecond = (to - current) / time;
    float t = 0;
    while (t < time) {
      Source.volume = current + volumePerSecond * t;
      yield return null;
      t += Time.deltaTime;
    }
    Source.volume = to;
    fading = false;
    finished();
  }
}
