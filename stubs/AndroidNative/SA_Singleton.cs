// Stan's Android Native plugin, SA_Singleton<T>: plain stand-in; the scene's instance, or one made on
// first use on its own DontDestroyOnLoad GameObject (made again after the engine destroyed it).
using UnionAssets.FLE;
using UnityEngine;

public class SA_Singleton<T> : EventDispatcher where T : MonoBehaviour {
	static T _instance;

	public static T instance {
		get {
			// A finalizer (another thread) gets the last instance: it may not search or build the scene.
			if (_instance == null && Engine.OnMainThread) {
				_instance = FindObjectOfType<T>();
				if (_instance == null) {
					var go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}
}
