using UnityEngine;

namespace UnityUtility
{
    /// <summary>
    /// Instance is the asset named after T in Resources, or a fresh default instance when there is
    /// none; either is loaded once and kept.
    /// </summary>
    public class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<T>(typeof(T).Name);
                    if (instance == null)
                    {
                        instance = CreateInstance<T>();
                    }
                }
                return instance;
            }
        }
    }
}
