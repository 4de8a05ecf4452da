/*
 * Checks whether a transform's world position lies on or beyond given bounds and, if so, calls the
 * callback once, synchronously, inside the same call. Nothing is remembered between calls, so
 * calling it every frame fires the callback on every frame the object stays outside. The
 * GameObject overloads forward to the Transform versions, and the XYZ case reuses the three-axis
 * check with one pair of bounds.
 */
using System;
using ObraNor.Utils.Core;
using UnityEngine;

namespace ObraNor
{
    public static class DSOnCross
    {
        public static void DSOnCrossLimit(this GameObject obj, float min, float max, DSAxis axis, Action action)
        {
            obj.transform.DSOnCrossLimit(min, max, axis, action);
        }

        public static void DSOnCrossLimit(this Transform obj, float min, float max, DSAxis axis, Action action)
        {
            // A null callback throws DSException before the position is read, even when the object
            // is inside the bounds.
            if (action == null)
                throw new DSException("Callback action is required on 'DSOnCrossLimit'.");

            Vector3 position = obj.transform.position;

            switch (axis)
            {
                case DSAxis.X:
                    // Bounds are inclusive: with min -5 and max 5, x of 5 or -5 fires the callback
                    // and 4.9 does not. A DSAxis value outside the four cases matches nothing and
                    // does nothing.
                    if (position.x <= min || position.x >= max)
                        action();
                    break;
                case DSAxis.Y:
                    if (position.y <= min || position.y >= max)
                        action();
                    break;
                case DSAxis.Z:
                    if (position.z <= min || position.z >= max)
                        action();
                    break;
                case DSAxis.XYZ:
                    // The same min and max are applied to x, y and z, and the callback still runs
                    // only once even if several axes are outside.
                    obj.DSOnCrossLimit(min, max, min, max, min, max, action);
                    break;
            }
        }

        public static void DSOnCrossLimit(this GameObject obj, float minX, float maxX, float minY, float maxY, Action action)
        {
            obj.transform.DSOnCrossLimit(minX, maxX, minY, maxY, action);
        }

        public static void DSOnCrossLimit(this Transform obj, float minX, float maxX, float minY, float maxY, Action action)
        {
            if (action == null)
                throw new DSException("Callback action is required on 'DSOnCrossLimit'.");

            Vector3 position = obj.transform.position;

            // One axis out is enough; z is not compared in this overload.
            if (position.x <= minX || position.x >= maxX || position.y <= minY || position.y >= maxY)
            {
                action();
            }
        }

        public static void DSOnCrossLimit(this GameObject obj, float minX, float maxX, float minY, float maxY, float minZ, float maxZ, Action action)
        {
            obj.transform.DSOnCrossLimit(minX, maxX, minY, maxY, minZ, maxZ, action);
        }

        public static void DSOnCrossLimit(this Transform obj, float minX, float maxX, float minY, float maxY, float minZ, float maxZ, Action action)
        {
            if (action == null)
                throw new DSException("Callback action is required on 'DSOnCrossLimit'.");

            Vector3 position = obj.transform.position;

            // Any one of the six comparisons fires the callback, which runs once however many axes
            // are outside.
            if (position.x <= minX || position.x >= maxX || position.y <= minY || position.y >= maxY || position.z <= minZ || position.z >= maxZ)
            {
                action();
            }
        }
    }
}
