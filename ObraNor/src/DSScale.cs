using UnityEngine;

namespace ObraNor
{
    /// <summary>
    /// Extensions for localScale, which is relative to the parent. Every GameObject overload
    /// forwards to its Transform twin.
    /// </summary>
    public static class DSScale
    {
        #region Add Scale

        /// <summary>
        /// This method sums a value to the X axis of 'transform.localScale'.
        /// To set a value use 'DSSetScaleX' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddScaleX(this GameObject obj, float value)
        {
            obj.transform.DSAddScaleX(value);
        }

        /// <summary>
        /// This method sums a value to the X axis of 'transform.localScale'.
        /// To set a value use 'DSSetScaleX' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddScaleX(this Transform obj, float value)
        {
            // LocalScale is a struct copy, so the new vector must be assigned back for the change
            // to take effect.
            var actual = obj.localScale;
            // No clamping is applied. Adding -2 to an x of 1 gives -1, which mirrors the object on
            // that axis.
            var scale = new Vector3(actual.x + value, actual.y, actual.z);

            obj.localScale = scale;
        }

        /// <summary>
        /// This method sums a value to the Y axis of 'transform.localScale'.
        /// To set a value use 'DSSetScaleY' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddScaleY(this GameObject obj, float value)
        {
            obj.transform.DSAddScaleY(value);
        }

        /// <summary>
        /// This method sums a value to the Y axis of 'transform.localScale'.
        /// To set a value use 'DSSetScaleY' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddScaleY(this Transform obj, float value)
        {
            var actual = obj.localScale;
            var scale = new Vector3(actual.x, actual.y + value, actual.z);

            obj.localScale = scale;
        }

        /// <summary>
        /// This method sums a value to the Z axis of 'transform.localScale'.
        /// To set a value use 'DSSetScaleZ' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddScaleZ(this GameObject obj, float value)
        {
            obj.transform.DSAddScaleZ(value);
        }

        /// <summary>
        /// This method sums a value to the Z axis of 'transform.localScale'.
        /// To set a value use 'DSSetScaleZ' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddScaleZ(this Transform obj, float value)
        {
            var actual = obj.localScale;
            var scale = new Vector3(actual.x, actual.y, actual.z + value);

            obj.localScale = scale;
        }

        /// <summary>
        /// This method sums a 'Vector3' value to the X,Y and Z axis of  'transform.localScale'.
        /// To set a value use 'DSSetScale' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="scale">3D vector value to be added.</param>
        public static void DSAddScale(this GameObject obj, Vector3 scale)
        {
            obj.transform.DSAddScale(scale);
        }

        /// <summary>
        /// This method sums a 'Vector3' value to the X,Y and Z axis of 'transform.localScale'.
        /// To set a value use 'DSSetScale' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="scale">3D vector value to be added.</param>
        public static void DSAddScale(this Transform obj, Vector3 scale)
        {
            // Adds component by component. For example, (1,1,1) + (0.5,0,2) gives (1.5,1,3).
            obj.localScale += scale;
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.localScale'.
        /// To set a value use 'DSSetScale' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be added to the X axis.</param>
        /// <param name="y">Value to be added to the Y axis.</param>
        /// <param name="z">Value to be added to the Z axis.</param>
        public static void DSAddScale(this GameObject obj, float x, float y, float z)
        {
            obj.transform.DSAddScale(x, y, z);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.localScale'.
        /// To set a value use 'DSSetScale' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be added to the X axis.</param>
        /// <param name="y">Value to be added to the Y axis.</param>
        /// <param name="z">Value to be added to the Z axis.</param>
        public static void DSAddScale(this Transform obj, float x, float y, float z)
        {
            obj.localScale += new Vector3(x, y, z);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.localScale'.
        /// To set a value use 'DSSetScale' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be added to the axis X,Y and Z.</param>
        public static void DSAddScale(this GameObject obj, float xyz)
        {
            obj.transform.DSAddScale(xyz);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.localScale'.
        /// To set a value use 'DSSetScale' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be added to the axis X,Y and Z.</param>
        public static void DSAddScale(this Transform obj, float xyz)
        {
            // The same amount is added to every axis, not multiplied. A scale of (2,1,1) plus 1
            // gives (3,2,2), so the proportions change.
            obj.localScale += new Vector3(xyz, xyz, xyz);
        }

        #endregion

        #region Set Scale

        /// <summary>
        /// This method sets the X axis of 'transform.localScale'. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScaleX" to sum and take advantage of the previous value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetScaleX(this GameObject obj, float value)
        {
            obj.transform.DSSetScaleX(value);
        }

        /// <summary>
        /// This method sets the X axis of 'transform.localScale'. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScaleX" to sum and take advantage of the previous value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetScaleX(this Transform obj, float value)
        {
            var actual = obj.localScale;
            // Keeps y and z exactly as read, and only x is replaced.
            var scale = new Vector3(value, actual.y, actual.z);

            obj.localScale = scale;
        }

        /// <summary>
        /// This method sets the Y axis of 'transform.localScale'. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScaleY" to sum and take advantage of the previous value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetScaleY(this GameObject obj, float value)
        {
            obj.transform.DSSetScaleY(value);
        }

        /// <summary>
        /// This method sets the Y axis of 'transform.localScale'. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScaleY" to sum and take advantage of the previous value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetScaleY(this Transform obj, float value)
        {
            var actual = obj.localScale;
            var scale = new Vector3(actual.x, value, actual.z);

            obj.localScale = scale;
        }

        /// <summary>
        /// This method sets the Z axis of 'transform.localScale'. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScaleZ" to sum and take advantage of the previous value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetScaleZ(this GameObject obj, float value)
        {
            obj.transform.DSSetScaleZ(value);
        }

        /// <summary>
        /// This method sets the Z axis of 'transform.localScale'. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScaleZ" to sum and take advantage of the previous value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetScaleZ(this Transform obj, float value)
        {
            var actual = obj.localScale;
            var scale = new Vector3(actual.x, actual.y, value);

            obj.localScale = scale;
        }

        /// <summary>
        /// This method sets the value of 'transform.localScale' with a 'Vector3' value. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScale" to sum and take advantage of the previous value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="scale">3D Vector value to be setted.</param>
        public static void DSSetScale(this GameObject obj, Vector3 scale)
        {
            obj.transform.DSSetScale(scale);
        }

        /// <summary>
        /// This method sets the value of 'transform.localScale' with a 'Vector3' value. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScale" to sum and take advantage of the previous value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="scale">3D Vector value to be setted.</param>
        public static void DSSetScale(this Transform obj, Vector3 scale)
        {
            obj.localScale = scale;
        }

        /// <summary>
        /// This method sets the values of the X, Y and Z axis of 'transform.localScale'. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScale" to sum and take advantage of the previous values.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be setted in the X axis.</param>
        /// <param name="y">Value to be setted in the Y axis.</param>
        /// <param name="z">Value to be setted in the Z axis.</param>
        public static void DSSetScale(this GameObject obj, float x, float y, float z)
        {
            obj.transform.DSSetScale(x, y, z);
        }

        /// <summary>
        /// This method sets the values of the X, Y and Z axis of 'transform.localScale'. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScale" to sum and take advantage of the previous values.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be setted in the X axis.</param>
        /// <param name="y">Value to be setted in the Y axis.</param>
        /// <param name="z">Value to be setted in the Z axis.</param>
        public static void DSSetScale(this Transform obj, float x, float y, float z)
        {
            obj.localScale = new Vector3(x, y, z);
        }

        /// <summary>
        /// This method sets the values of the X, Y and Z axis of 'transform.localScale' with the same value. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScale" to sum and take advantage of the previous values.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be setted in the X, Y and Z axis.</param>
        public static void DSSetScale(this GameObject obj, float xyz)
        {
            obj.transform.DSSetScale(xyz);
        }

        /// <summary>
        /// This method sets the values of the X, Y and Z axis of 'transform.localScale' with the same value. 
        /// Not that this method is not an 'Add' operation, please use 
        /// "AddScale" to sum and take advantage of the previous values.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be setted in the X, Y and Z axis.</param>
        public static void DSSetScale(this Transform obj, float xyz)
        {
            // A uniform scale. For example, 0 collapses the object on every axis.
            obj.localScale = new Vector3(xyz, xyz, xyz);
        }

        #endregion

        #region Copy Scale

        /// <summary>
        /// Copies the value of 'transform.localScale' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyScale(this GameObject obj, GameObject objectToCopy)
        {
            obj.transform.DSCopyScale(objectToCopy.transform);
        }

        /// <summary>
        /// Copies the value of 'transform.localScale' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyScale(this GameObject obj, Transform objectToCopy)
        {
            obj.transform.DSCopyScale(objectToCopy);
        }

        /// <summary>
        /// Copies the value of 'transform.localScale' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyScale(this Transform obj, GameObject objectToCopy)
        {
            obj.DSCopyScale(objectToCopy.transform);
        }

        /// <summary>
        /// Copies the value of 'transform.localScale' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyScale(this Transform obj, Transform objectToCopy)
        {
            // Copies local scale only. The visible size matches only when both parents have the
            // same world scale.
            obj.localScale = objectToCopy.localScale;
        }

        #endregion
    }
}
