using UnityEngine;

namespace UnityUtility
{
    /// <summary>
    /// SharedInstance is the scene's T: cached, searched again once the cached one is destroyed,
    /// and created on a new GameObject when the scene has none. Keeping a single copy is left to
    /// the subclasses.
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T sharedInstance;

        public static T SharedInstance
        {
            get
            {
                if (sharedInstance == null)
                {
                    sharedInstance = FindObjectOfType<T>();
                    if (sharedInstance == null)
                    {
                        sharedInstance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return sharedInstance;
            }
        }
    }
}
