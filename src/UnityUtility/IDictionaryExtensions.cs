/*
 * Tests a predicate against every value of a dictionary; the keys are ignored.
 */
using System;
using System.Collections.Generic;

namespace UnityUtility
{
    public static class IDictionaryExtensions
    {
        public static bool TrueForAll<TKey, TValue>(this IDictionary<TKey, TValue> dic, Predicate<TValue> match)
        {
            foreach (var kvp in dic)
            {
                // Stops at the first value that fails, and an empty dictionary returns true.
                if (match(kvp.Value) == false)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
