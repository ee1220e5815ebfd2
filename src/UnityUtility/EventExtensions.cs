/*
 * Invoke helpers for Action and Action<T> that do nothing when the delegate is null, as with an
 * event that has no subscribers.
 */
using System;

namespace UnityUtility
{
    public static class EventExtensions
    {
        public static void SafeInvoke(this Action action)
        {
            if (action != null)
            {
                action();
            }
        }

        public static void SafeInvoke<T>(this Action<T> action, T arg)
        {
            if (action != null)
            {
                action(arg);
            }
        }
    }
}
