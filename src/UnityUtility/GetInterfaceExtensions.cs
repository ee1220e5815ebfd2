/*
 * Looks up components by interface type on a Component or GameObject, either on the object alone
 * or including its children. Single lookups pass typeof(Ti) to the non-generic GetComponent calls
 * and cast the result with as. Array lookups fetch every component and hand them to
 * FindInterfaces, which keeps those that implement Ti and copies them into a Ti array in their
 * original order.
 */
using UnityEngine;

namespace UnityUtility
{
    public static class GetInterfaceExtensions
    {
        // Component extension
        public static Ti GetInterface<Ti>(this Component cmp) where Ti : class
        {
            // as yields null when no component on the object implements Ti.
            return cmp.GetComponent(typeof(Ti)) as Ti;
        }

        public static Ti[] GetInterfaces<Ti>(this Component cmp) where Ti : class
        {
            // Every component is fetched, Transform included, and FindInterfaces then filters them
            // by interface.
            Component[] components = cmp.GetComponents<Component>();
            return components.FindInterfaces<Ti>();
        }

        public static Ti GetInterfaceInChildren<Ti>(this Component cmp) where Ti : class
        {
            return cmp.GetComponentInChildren(typeof(Ti)) as Ti;
        }

        public static Ti[] GetInterfacesInChildren<Ti>(this Component cmp) where Ti : class
        {
            // Unity's GetComponentsInChildren includes the object itself and, by default, only
            // active children.
            Component[] components = cmp.GetComponentsInChildren<Component>();
            return components.FindInterfaces<Ti>();
        }

        // GameObject extension
        public static Ti GetInterface<Ti>(this GameObject go) where Ti : class
        {
            return go.GetComponent(typeof(Ti)) as Ti;
        }

        public static Ti[] GetInterfaces<Ti>(this GameObject go) where Ti : class
        {
            Component[] components = go.GetComponents<Component>();
            return components.FindInterfaces<Ti>();
        }

        public static Ti GetInterfaceInChildren<Ti>(this GameObject go) where Ti : class
        {
            return go.GetComponentInChildren(typeof(Ti)) as Ti;
        }

        public static Ti[] GetInterfacesInChildren<Ti>(this GameObject go) where Ti : class
        {
            Component[] components = go.GetComponentsInChildren<Component>();
            return components.FindInterfaces<Ti>();
        }

        // 共通化
        static Ti[] FindInterfaces<Ti>(this Component[] components) where Ti : class
        {
            // Tiインターフェースにキャストできるものを配列として抽出
            Component[] result =
                System.Array.FindAll(components, delegate(Component component) { return component is Ti; });

            // インターフェースを格納する配列作成
            Ti[] interfaces = new Ti[result.Length];

            // 一つずつキャストして配列に格納
            for (int i = 0; i < result.Length; i++)
            {
                // Each element passed the is Ti test above, so this cast never yields null here.
                interfaces[i] = result[i] as Ti;
            }

            return interfaces;
        }
    }
}
