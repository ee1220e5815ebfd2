/*
 * Helpers for Components. AddComponent and GetOrAddComponent forward to the owning GameObject. The
 * bounds helpers merge the world-space bounds of enabled colliders and/or renderers found on and
 * under a component, leaving out the component's own collider and renderer. The local-space
 * variant starts from that world-space result and maps its center and size through the transform's
 * world-to-local matrix. Encapsulate carries a nullable accumulator, so the first bounds found
 * seeds the union instead of the union growing from an empty box at the origin.
 */
using System;
using UnityEngine;

namespace UnityUtility
{
    public static class ComponentExtensions
    {
        /// <summary>
        /// 指定された型のコンポーネントを追加し、その参照を返す
        /// </summary>
        public static T AddComponent<T>(this Component component)
            where T : Component
        {
            return component.gameObject.AddComponent<T>();
        }

        /// <summary>
        /// 指定された型のコンポーネントを取得しその参照を返し,存在しない場合は追加しその参照を返す
        /// </summary>
        public static T GetOrAddComponent<T>(this Component component)
            where T :
            Component
        {
            // Forwards to GameObjectExtensions.GetOrAddComponent, which returns the existing
            // component or adds one.
            return component.gameObject.GetOrAddComponent<T>();
        }

        /// <summary>
        /// The values are combinable bits, and All sets both so that colliders and renderers are
        /// both gathered.
        /// </summary>
        [Flags]
        public enum BoundsSearchFlags
        {
            Collider = 1,
            Renderer = 2,
            All = Collider | Renderer,
        }
        public static Bounds GetBoundsOfChildrenInLocalSpace(this Component component, BoundsSearchFlags flags = BoundsSearchFlags.Renderer)
        {
            var bounds = component.GetBoundsOfChildrenInWorldSpace(flags);

            // The Vector3 converts to a Vector4 with w of 0, so the matrix's translation is not
            // applied; that is why the transform position is subtracted first.
            bounds.center = (component.transform.worldToLocalMatrix * (bounds.center - component.transform.position));
            // Size is transformed as a direction by the same matrix; with a world scale of 2 on x,
            // a world size x of 4 becomes 2.
            bounds.size =   (component.transform.worldToLocalMatrix * bounds.size);

            return bounds;
        }

        /// <summary>
        /// Can not search with bone changing.
        /// </summary>
        public static Bounds GetBoundsOfChildrenInWorldSpace(this Component component, BoundsSearchFlags flags = BoundsSearchFlags.Renderer)
        {
            // Stays null until the first enabled collider or renderer is found; see Encapsulate.
            Bounds? bounds = null;

            var collider = component.GetComponent<Collider>();
            // Colliders are gathered only when the flags ask for them.
            foreach (var descendant in component.GetComponentsInChildren<Collider>())
            {
                // The component's own collider and disabled colliders are skipped. The flag test
                // sits inside the loop, so without the Collider flag every collider is still
                // fetched but none is added.
                if (descendant == collider || descendant.enabled == false || (flags & BoundsSearchFlags.Collider) == 0)
                {
                    continue;
                }

                bounds = Encapsulate(bounds, descendant.bounds);
            }

            var renderer = component.GetComponent<Renderer>();
            // The renderer flag is tested once, before the loop, so without it no renderers are
            // fetched at all.
            if ((flags & BoundsSearchFlags.Renderer) == BoundsSearchFlags.Renderer)
            {
                foreach (var descendant in component.GetComponentsInChildren<Renderer>())
                {
                    // Only the component's own renderer is skipped; a renderer on a child still
                    // counts.
                    if (descendant == renderer || descendant.enabled == false)
                    {
                        continue;
                    }

                    bounds = Encapsulate(bounds, descendant.bounds);
                }
            }

            if (!bounds.HasValue)
            {
                // When nothing was found, the result is an empty Bounds at the origin with center
                // and size zero.
                bounds = new Bounds();
            }
            
            return bounds.Value;
        }

        /// <summary>
        /// Returns the union of the accumulator and the new bounds, or the new bounds alone while
        /// the accumulator is still null; callers assign the result back.
        /// </summary>
        private static Bounds Encapsulate(Bounds? bounds, Bounds boundsToAdd)
        {
            if (bounds.HasValue)
            {
                var b = bounds.Value;
                b.Encapsulate(boundsToAdd);
                bounds = b;
            }
            else
            {
                bounds = boundsToAdd;
            }

            return bounds.Value;
        }
    }
}
