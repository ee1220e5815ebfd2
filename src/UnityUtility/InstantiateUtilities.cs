using UnityEngine;

namespace UnityUtility
{
    public static class InstantiateUtilities
    {
        /// <summary>
        /// Object.Instantiate that gives the copy the original's name, without "(Clone)". Callers
        /// set the parent and reset the transform themselves.
        /// </summary>
        public static T Instantiate<T>(this T original) where T : Object
        {
            var instance = Object.Instantiate<T>(original);
            instance.name = original.name;
            return instance;
        }
    }
}
