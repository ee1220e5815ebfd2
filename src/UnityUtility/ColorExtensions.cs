/*
 * Extension methods that return a copy of a Unity Color with one channel replaced and the other
 * three kept. Color is a struct, so each method builds a new value and leaves the given one
 * unchanged.
 */
using UnityEngine;

namespace UnityUtility
{
    public static class ColorExtensions
    {
        public static Color WithA(this Color color, float a)
        {
            return new Color(color.r, color.g, color.b, a);
        }

        public static Color WithR(this Color color, float r)
        {
            return new Color(r, color.g, color.b, color.a);
        }

        public static Color WithG(this Color color, float g)
        {
            return new Color(color.r, g, color.b, color.a);
        }

        public static Color WithB(this Color color, float b)
        {
            return new Color(color.r, color.g, b, color.a);
        }
    }
}
