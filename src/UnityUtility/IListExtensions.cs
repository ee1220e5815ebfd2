/*
 * Picks a uniformly random element through GlobalRandom; with an empty list the index 0 is out of
 * range and the access throws.
 */
using System.Collections.Generic;

namespace UnityUtility
{
    public static class IListExtensions
    {
        public static T GetRandomItem<T>(this IList<T> list)
        {
            return list[GlobalRandom.Next(list.Count)];
        }
    }
}
