/*
 * Keeps one instance per subclass. The static field is separate for each closed generic type, and
 * a later copy destroys its whole game object in Awake.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
  static T instance;

  void Awake() {
    if (instance != null && instance != this) {
      Destroy(gameObject);
    } else {
      instance = this as T;
    }
  }
}

public class SingletonAds : Singleton<SingletonAds> { }

public class SingletonListener : Singleton<SingletonListener> { }

public class SingletonSounds : Singleton<SingletonSounds> { }
