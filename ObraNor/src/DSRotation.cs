/*
 * Extension methods that shift, overwrite or copy a Transform's world rotation or local rotation
 * as raw quaternion components. Each GameObject overload forwards through obj.transform to the
 * Transform overload of the same name, so the behaviour lives in the Transform versions. Add and
 * Set methods read the current quaternion, change the chosen x, y, z or w component arithmetically
 * and write the whole quaternion back; none converts from Euler angles or rescales the result.
 * Copy methods assign one transform's rotation or localRotation to another.
 */
using UnityEngine;

namespace ObraNor
{
    /// <summary>
    /// Holds no fields, so every call reads the transform afresh and calls can be made in any
    /// order.
    /// </summary>
    public static class DSRotation
    {
        #region Add Rotation

        /// <summary>
        /// Reading obj.transform is the first step, so the rotation is only touched once the
        /// GameObject resolves to its Transform.
        /// </summary>
        public static void DSAddRotationX(this GameObject obj, float value)
        {
            obj.transform.DSAddRotationX(value);
        }

        public static void DSAddRotationX(this Transform obj, float value)
        {
            // The property yields a Quaternion value; changing it alone would not turn the object,
            // which is why the rebuilt value is assigned back below.
            var actual = obj.rotation;
            // The value is added to the raw x component, not to an angle in degrees: from the
            // identity (0, 0, 0, 1), adding 0.5 writes (0.5, 0, 0, 1), with y, z and w carried
            // over from the same read.
            var rotation = new Quaternion(actual.x + value, actual.y, actual.z, actual.w);

            obj.rotation = rotation;
        }

        public static void DSAddRotationY(this GameObject obj, float value)
        {
            obj.transform.DSAddRotationY(value);
        }

        public static void DSAddRotationY(this Transform obj, float value)
        {
            var actual = obj.rotation;
            // Same read-modify-write as the X version on y; from (0, 0, 0, 1), adding 0.25 gives
            // (0, 0.25, 0, 1).
            var rotation = new Quaternion(actual.x, actual.y + value, actual.z, actual.w);

            obj.rotation = rotation;
        }

        public static void DSAddRotationZ(this GameObject obj, float value)
        {
            obj.transform.DSAddRotationZ(value);
        }

        public static void DSAddRotationZ(this Transform obj, float value)
        {
            var actual = obj.rotation;
            // Only z changes; from (0, 0, 0, 1), adding 0.3 gives (0, 0, 0.3, 1).
            var rotation = new Quaternion(actual.x, actual.y, actual.z + value, actual.w);

            obj.rotation = rotation;
        }

        public static void DSAddRotationW(this GameObject obj, float value)
        {
            obj.transform.DSAddRotationW(value);
        }

        public static void DSAddRotationW(this Transform obj, float value)
        {
            var actual = obj.rotation;
            // Only w changes; from (0, 0, 0, 1), adding 1 gives (0, 0, 0, 2).
            var rotation = new Quaternion(actual.x, actual.y, actual.z, actual.w + value);

            obj.rotation = rotation;
        }

        public static void DSAddRotation(this GameObject obj, float x, float y, float z, float w)
        {
            obj.transform.DSAddRotation(x, y, z, w);
        }

        public static void DSAddRotation(this Transform obj, float x, float y, float z, float w)
        {
            var actual = obj.rotation;
            // Each argument is added to its matching component in one read and one write, so
            // passing 0 for all four writes back the rotation as read.
            var rotation = new Quaternion(actual.x + x, actual.y + y, actual.z + z, actual.w + w);

            obj.rotation = rotation;
        }

        public static void DSAddRotation(this GameObject obj, float xyzw)
        {
            obj.transform.DSAddRotation(xyzw);
        }

        public static void DSAddRotation(this Transform obj, float xyzw)
        {
            var actual = obj.rotation;
            // The same amount goes into all four components; from (0, 0, 0, 1) with 0.1 the result
            // is (0.1, 0.1, 0.1, 1.1).
            var rotation = new Quaternion(actual.x + xyzw, actual.y + xyzw, actual.z + xyzw, actual.w + xyzw);

            obj.rotation = rotation;
        }

        #endregion

        #region Add LocalRotation

        public static void DSAddLocalRotationX(this GameObject obj, float value)
        {
            obj.transform.DSAddLocalRotationX(value);
        }

        public static void DSAddLocalRotationX(this Transform obj, float value)
        {
            // Works on localRotation, which is relative to the parent; for an object with no
            // parent it is the same as the world rotation.
            var actual = obj.localRotation;
            var rotation = new Quaternion(actual.x + value, actual.y, actual.z, actual.w);

            obj.localRotation = rotation;
        }

        public static void DSAddLocalRotationY(this GameObject obj, float value)
        {
            obj.transform.DSAddLocalRotationY(value);
        }

        public static void DSAddLocalRotationY(this Transform obj, float value)
        {
            var actual = obj.localRotation;
            // Adds to the local y component only; from (0, 0, 0, 1), adding 0.25 gives (0, 0.25,
            // 0, 1) relative to the parent.
            var rotation = new Quaternion(actual.x, actual.y + value, actual.z, actual.w);

            obj.localRotation = rotation;
        }

        public static void DSAddLocalRotationZ(this GameObject obj, float value)
        {
            obj.transform.DSAddLocalRotationZ(value);
        }

        public static void DSAddLocalRotationZ(this Transform obj, float value)
        {
            var actual = obj.localRotation;
            // Adds to the local z component only, keeping x, y and w from the same read.
            var rotation = new Quaternion(actual.x, actual.y, actual.z + value, actual.w);

            obj.localRotation = rotation;
        }

        public static void DSAddLocalRotationW(this GameObject obj, float value)
        {
            obj.transform.DSAddLocalRotationW(value);
        }

        public static void DSAddLocalRotationW(this Transform obj, float value)
        {
            var actual = obj.localRotation;
            // Adds to the local w component only; from (0, 0, 0, 1), adding 1 gives (0, 0, 0, 2).
            var rotation = new Quaternion(actual.x, actual.y, actual.z, actual.w + value);

            obj.localRotation = rotation;
        }

        public static void DSAddLocalRotation(this GameObject obj, float x, float y, float z, float w)
        {
            obj.transform.DSAddLocalRotation(x, y, z, w);
        }

        public static void DSAddLocalRotation(this Transform obj, float x, float y, float z, float w)
        {
            var actual = obj.localRotation;
            // Adds each argument to its matching local component in a single read and write.
            var rotation = new Quaternion(actual.x + x, actual.y + y, actual.z + z, actual.w + w);

            obj.localRotation = rotation;
        }

        public static void DSAddLocalRotation(this GameObject obj, float xyzw)
        {
            obj.transform.DSAddLocalRotation(xyzw);
        }

        public static void DSAddLocalRotation(this Transform obj, float xyzw)
        {
            var actual = obj.localRotation;
            // Adds one amount to all four local components; from (0, 0, 0, 1) with 0.1 the result
            // is (0.1, 0.1, 0.1, 1.1).
            var rotation = new Quaternion(actual.x + xyzw, actual.y + xyzw, actual.z + xyzw, actual.w + xyzw);

            obj.localRotation = rotation;
        }

        #endregion

        #region Set Rotation

        public static void DSSetRotationX(this GameObject obj, float value)
        {
            obj.transform.DSSetRotationX(value);
        }

        public static void DSSetRotationX(this Transform obj, float value)
        {
            var actual = obj.rotation;
            // Replaces x and keeps the other three as read: from (0.1, 0.2, 0.3, 0.9), setting 0
            // gives (0, 0.2, 0.3, 0.9).
            var rotation = new Quaternion(value, actual.y, actual.z, actual.w);

            obj.rotation = rotation;
        }

        public static void DSSetRotationY(this GameObject obj, float value)
        {
            obj.transform.DSSetRotationY(value);
        }

        public static void DSSetRotationY(this Transform obj, float value)
        {
            var actual = obj.rotation;
            // Replaces y only; from (0.1, 0.2, 0.3, 0.9), setting 0.5 gives (0.1, 0.5, 0.3, 0.9).
            var rotation = new Quaternion(actual.x, value, actual.z, actual.w);

            obj.rotation = rotation;
        }

        public static void DSSetRotationZ(this GameObject obj, float value)
        {
            obj.transform.DSSetRotationZ(value);
        }

        public static void DSSetRotationZ(this Transform obj, float value)
        {
            var actual = obj.rotation;
            // Replaces z only, keeping x, y and w from the current rotation.
            var rotation = new Quaternion(actual.x, actual.y, value, actual.w);

            obj.rotation = rotation;
        }

        public static void DSSetRotationW(this GameObject obj, float value)
        {
            obj.transform.DSSetRotationW(value);
        }

        public static void DSSetRotationW(this Transform obj, float value)
        {
            var actual = obj.rotation;
            // Replaces w only; from (0, 0, 0, 1), setting 0.5 gives (0, 0, 0, 0.5).
            var rotation = new Quaternion(actual.x, actual.y, actual.z, value);

            obj.rotation = rotation;
        }

        public static void DSSetRotation(this GameObject obj, float x, float y, float z, float w)
        {
            obj.transform.DSSetRotation(x, y, z, w);
        }

        public static void DSSetRotation(this Transform obj, float x, float y, float z, float w)
        {
            // Builds the quaternion straight from the four given components, without reading the
            // current rotation.
            obj.rotation = new Quaternion(x, y, z, w);
        }

        public static void DSSetRotation(this GameObject obj, Quaternion rotation)
        {
            obj.transform.DSSetRotation(rotation);
        }

        public static void DSSetRotation(this Transform obj, Quaternion rotation)
        {
            // Assigns the given quaternion as passed, with no component arithmetic.
            obj.rotation = rotation;
        }

        #endregion

        #region Set LocalRotation

        public static void DSSetLocalRotationX(this GameObject obj, float value)
        {
            obj.transform.DSSetLocalRotationX(value);
        }

        public static void DSSetLocalRotationX(this Transform obj, float value)
        {
            var actual = obj.localRotation;
            // Replaces the local x component, keeping y, z and w as read relative to the parent.
            var rotation = new Quaternion(value, actual.y, actual.z, actual.w);

            obj.localRotation = rotation;
        }

        public static void DSSetLocalRotationY(this GameObject obj, float value)
        {
            obj.transform.DSSetLocalRotationY(value);
        }

        public static void DSSetLocalRotationY(this Transform obj, float value)
        {
            var actual = obj.localRotation;
            // Replaces the local y component only.
            var rotation = new Quaternion(actual.x, value, actual.z, actual.w);

            obj.localRotation = rotation;
        }

        public static void DSSetLocalRotationZ(this GameObject obj, float value)
        {
            obj.transform.DSSetLocalRotationZ(value);
        }

        public static void DSSetLocalRotationZ(this Transform obj, float value)
        {
            var actual = obj.localRotation;
            // Replaces the local z component only.
            var rotation = new Quaternion(actual.x, actual.y, value, actual.w);

            obj.localRotation = rotation;
        }

        public static void DSSetLocalRotationW(this GameObject obj, float value)
        {
            obj.transform.DSSetLocalRotationW(value);
        }

        public static void DSSetLocalRotationW(this Transform obj, float value)
        {
            var actual = obj.localRotation;
            // Replaces the local w component only; from (0, 0, 0, 1), setting 0.5 gives (0, 0, 0,
            // 0.5).
            var rotation = new Quaternion(actual.x, actual.y, actual.z, value);

            obj.localRotation = rotation;
        }

        public static void DSSetLocalRotation(this GameObject obj, float x, float y, float z, float w)
        {
            obj.transform.DSSetLocalRotation(x, y, z, w);
        }

        public static void DSSetLocalRotation(this Transform obj, float x, float y, float z, float w)
        {
            // Writes all four local components directly, ignoring the current local rotation.
            obj.localRotation = new Quaternion(x, y, z, w);
        }

        #endregion

        #region Copy Rotation

        /// <summary>
        /// Copies the reference values of 'transform.rotation' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyRotation(this GameObject obj, GameObject objectToCopy)
        {
            // Both sides resolve to Transforms and end in the Transform-to-Transform overload.
            obj.transform.DSCopyRotation(objectToCopy.transform);
        }

        /// <summary>
        /// Copies the reference values of 'transform.rotation' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyRotation(this GameObject obj, Transform objectToCopy)
        {
            // Only the target needs resolving; the source Transform is passed on as given.
            obj.transform.DSCopyRotation(objectToCopy);
        }

        /// <summary>
        /// Copies the reference values of 'transform.rotation' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyRotation(this Transform obj, GameObject objectToCopy)
        {
            // The source GameObject is resolved to its Transform before the copy.
            obj.DSCopyRotation(objectToCopy.transform);
        }

        /// <summary>
        /// Copies the reference values of 'transform.rotation' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyRotation(this Transform obj, Transform objectToCopy)
        {
            // Copies the world rotation, so both objects face the same way whatever their parents.
            obj.rotation = objectToCopy.rotation;
        }

        #endregion

        #region Copy LocalRotation

        public static void DSCopyLocalRotation(this GameObject obj, GameObject objectToCopy)
        {
            // Resolves both GameObjects to their Transforms before the local copy.
            obj.transform.DSCopyLocalRotation(objectToCopy.transform);
        }

        public static void DSCopyLocalRotation(this GameObject obj, Transform objectToCopy)
        {
            // Only the target GameObject is resolved; the source Transform is used as given.
            obj.transform.DSCopyLocalRotation(objectToCopy);
        }

        public static void DSCopyLocalRotation(this Transform obj, GameObject objectToCopy)
        {
            // Resolves the source GameObject and ends in the Transform-to-Transform overload.
            obj.DSCopyLocalRotation(objectToCopy.transform);
        }

        public static void DSCopyLocalRotation(this Transform obj, Transform objectToCopy)
        {
            // Copies the rotation relative to each parent, so objects under differently rotated
            // parents end up facing different ways in the world.
            obj.localRotation = objectToCopy.localRotation;
        }

        #endregion
    }
}
