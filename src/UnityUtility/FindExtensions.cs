/*
 * Generic wrappers over the type-argument forms of Object.FindObjectOfType and FindObjectsOfType
 * that cast the result to T with as.
 */
using UnityEngine;

namespace UnityUtility
{
    public static class FindExtensions
    {
        public static T FindObjectOfType<T>() where T : Object
        {
            return Object.FindObjectOfType(typeof(T)) as T;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Object.FindObjectsOfType(typeof(T)) as T[];
        }
    }
}
