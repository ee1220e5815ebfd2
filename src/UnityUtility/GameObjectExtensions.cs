/*
 * Adds GetOrAddComponent to GameObject; ComponentExtensions forwards its own GetOrAddComponent
 * here.
 */
using UnityEngine;

namespace UnityUtility
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// 指定された型のコンポーネントを取得しその参照を返し,存在しない場合は追加しその参照を返す
        /// </summary>
        public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            T ret = gameObject.GetComponent<T>();
            // A component is added only when GetComponent finds none of type T.
            if (ret == null) ret = gameObject.AddComponent<T>();
            return ret;
        }
    }
}
