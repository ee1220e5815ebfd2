using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
  void Awake() {
    if (FindObjectsOfType<T>().Length != 1) {
      Destroy(gameObject);
    }
  }
}

public class SingletonAds : Singleton<SingletonAds> { }

public class SingletonListener : Singleton<SingletonListener> { }

public class SingletonSounds : Singleton<SingletonSounds> { }
