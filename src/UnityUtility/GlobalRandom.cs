/*
 * Static wrappers that send every call to one System.Random held in a static readonly field, so
 * all callers draw from a single shared sequence instead of seeding their own.
 */
using System;

namespace UnityUtility
{
    /// <summary>
    /// 参考文献:http://blogs.msdn.com/b/pfxteam/archive/2009/02/19/9434171.aspx
    /// </summary>
    public class GlobalRandom
    {
        private static readonly Random SharedRandom = new Random();

        /// <summary>
        /// maxValue is exclusive, so Next(3) returns 0, 1 or 2.
        /// </summary>
        public static int Next(int maxValue)
        {
            return SharedRandom.Next(maxValue);
        }

        public static int Next(int minValue, int maxValue)
        {
            return SharedRandom.Next(minValue, maxValue);
        }

        public static int Next()
        {
            return SharedRandom.Next();
        }

        public static void NextBytes(byte[] buffer)
        {
            SharedRandom.NextBytes(buffer);
        }

        public static double NextDouble()
        {
            return SharedRandom.NextDouble();
        }
    }
}
