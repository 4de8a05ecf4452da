using UnityEngine;

namespace ObraNor
{
    /// <summary>
    /// Extensions for world position and for localPosition. Every GameObject overload forwards to
    /// its Transform twin.
    /// </summary>
    public static class DSPosition
    {
        #region Add Position

        /// <summary>
        /// This method sums a value to the X axis of 'transform.position'.
        /// To set a value use 'DSSetPositionX' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddPositionX(this GameObject obj, float value)
        {
            obj.transform.DSAddPositionX(value);
        }

        /// <summary>
        /// This method sums a value to the X axis of 'transform.position'.
        /// To set a value use 'DSSetPositionX' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddPositionX(this Transform obj, float value)
        {
            // Position is a struct copy, so the new vector must be assigned back for the change to
            // take effect.
            var actual = obj.position;
            // Moves along the world X axis, whatever the object's rotation or parent.
            var position = new Vector3(actual.x + value, actual.y, actual.z);

            obj.position = position;
        }
        /// <summary>
        /// This method sums a value to the Y axis of 'transform.position'.
        /// To set a value use 'DSSetPositionY' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddPositionY(this GameObject obj, float value)
        {
            obj.transform.DSAddPositionY(value);
        }

        /// <summary>
        /// This method sums a value to the Y axis of 'transform.position'.
        /// To set a value use 'DSSetPositionY' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddPositionY(this Transform obj, float value)
        {
            var actual = obj.position;
            var position = new Vector3(actual.x, actual.y + value, actual.z);

            obj.position = position;
        }

        /// <summary>
        /// This method sums a value to the Z axis of 'transform.position'.
        /// To set a value use 'DSSetPositionZ' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddPositionZ(this GameObject obj, float value)
        {
            obj.transform.DSAddPositionZ(value);
        }

        /// <summary>
        /// This method sums a value to the Z axis of 'transform.position'.
        /// To set a value use 'DSSetPositionZ' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddPositionZ(this Transform obj, float value)
        {
            var actual = obj.position;
            var position = new Vector3(actual.x, actual.y, actual.z + value);

            obj.position = position;
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.position'.
        /// To set a value use 'DSSetPosition' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be added to the X axis.</param>
        /// <param name="y">Value to be added to the Y axis.</param>
        /// <param name="z">Value to be added to the Z axis.</param>
        public static void DSAddPosition(this GameObject obj, float x, float y, float z)
        {
            obj.transform.DSAddPosition(x, y, z);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.position'.
        /// To set a value use 'DSSetPosition' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be added to the X axis.</param>
        /// <param name="y">Value to be added to the Y axis.</param>
        /// <param name="z">Value to be added to the Z axis.</param>
        public static void DSAddPosition(this Transform obj, float x, float y, float z)
        {
            // On a Transform, .transform returns the same instance, so this is the same as
            // obj.position.
            obj.transform.position += new Vector3(x, y, z);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.position'.
        /// To set a value use 'DSSetPosition' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be added to the axis of X, Y and Z.</param>
        public static void DSAddPosition(this GameObject obj, float xyz)
        {
            obj.transform.DSAddPosition(xyz);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.position'.
        /// To set a value use 'DSSetPosition' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be added to the axis of X, Y and Z.</param>
        public static void DSAddPosition(this Transform obj, float xyz)
        {
            // Moves by the same amount on each world axis. For example, adding 1 to (0,2,5) gives
            // (1,3,6).
            obj.position += new Vector3(xyz, xyz, xyz);
        }

        /// <summary>
        /// This method sums a value to the X axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPositionX' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddLocalPositionX(this GameObject obj, float value)
        {
            obj.transform.DSAddLocalPositionX(value);
        }

        /// <summary>
        /// This method sums a value to the X axis of 'transform.localPosition'.
        /// To set a value use 'DSSetLocalPositionX' instead
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddLocalPositionX(this Transform obj, float value)
        {
            // Works in the parent's space. On a root object this matches world position.
            var actual = obj.localPosition;
            var position = new Vector3(actual.x + value, actual.y, actual.z);

            obj.localPosition = position;
        }

        /// <summary>
        /// This method sums a value to the Y axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPositionY' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddLocalPositionY(this GameObject obj, float value)
        {
            obj.transform.DSAddLocalPositionY(value);
        }

        /// <summary>
        /// This method sums a value to the Y axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPositionY' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddLocalPositionY(this Transform obj, float value)
        {
            var actual = obj.localPosition;
            var position = new Vector3(actual.x, actual.y + value, actual.z);

            obj.localPosition = position;
        }

        /// <summary>
        /// This method sums a value to the Z axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPositionZ' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddLocalPositionZ(this GameObject obj, float value)
        {
            obj.transform.DSAddLocalPositionZ(value);
        }

        /// <summary>
        /// This method sums a value to the Z axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPositionZ' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be added.</param>
        public static void DSAddLocalPositionZ(this Transform obj, float value)
        {
            var actual = obj.localPosition;
            var position = new Vector3(actual.x, actual.y, actual.z + value);

            obj.localPosition = position;
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPosition' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be added to the X axis.</param>
        /// <param name="y">Value to be added to the Y axis.</param>
        /// <param name="z">Value to be added to the Z axis.</param>
        public static void DSAddLocalPosition(this GameObject obj, float x, float y, float z)
        {
            obj.transform.DSAddLocalPosition(x, y, z);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPosition' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be added to the X axis.</param>
        /// <param name="y">Value to be added to the Y axis.</param>
        /// <param name="z">Value to be added to the Z axis.</param>
        public static void DSAddLocalPosition(this Transform obj, float x, float y, float z)
        {
            // On a Transform, .transform returns the same instance, so this edits
            // obj.localPosition.
            obj.transform.localPosition += new Vector3(x, y, z);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPosition' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be added to the axis X, Y and Z.</param>
        public static void DSAddLocalPosition(this GameObject obj, float xyz)
        {
            obj.transform.DSAddLocalPosition(xyz);
        }

        /// <summary>
        /// This method sums a value to the X, Y and Z axis of 'transform.localPosition'. 
        /// To set a value use 'DSSetLocalPosition' instead.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be added to the axis X, Y and Z.</param>
        public static void DSAddLocalPosition(this Transform obj, float xyz)
        {
            obj.localPosition += new Vector3(xyz, xyz, xyz);
        }

        #endregion

        #region Set Position

        /// <summary>
        /// This method sets the position on the X axis of 'transform.position'. 
        /// Note that this method is not an Add operation, please use
        /// "AddPositionX" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetPositionX(this GameObject obj, float value)
        {
            obj.transform.DSSetPositionX(value);
        }

        /// <summary>
        /// This method sets the position on the X axis of 'transform.position'. 
        /// Note that this method is not an Add operation, please use
        /// "AddPositionX" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetPositionX(this Transform obj, float value)
        {
            var actual = obj.position;
            // Only world x is replaced. World y and z are kept as read before the write.
            var position = new Vector3(value, actual.y, actual.z);

            obj.position = position;
        }

        /// <summary>
        /// This method sets the position on the Y axis of 'transform.position'. 
        /// Note that this method is not an Add operation, please use 
        /// "AddPositionY" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetPositionY(this GameObject obj, float value)
        {
            obj.transform.DSSetPositionY(value);
        }

        /// <summary>
        /// This method sets the position on the Y axis of 'transform.position'. 
        /// Note that this method is not an Add operation, please use 
        /// "AddPositionY" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetPositionY(this Transform obj, float value)
        {
            var actual = obj.position;
            var position = new Vector3(actual.x, value, actual.z);

            obj.position = position;
        }

        /// <summary>
        /// This method sets the position on the Z axis of 'transform.position'. 
        /// Note that this method is not an Add operation, please use 
        /// "AddPositionZ" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetPositionZ(this GameObject obj, float value)
        {
            obj.transform.DSSetPositionZ(value);
        }

        /// <summary>
        /// This method sets the position on the Z axis of 'transform.position'. 
        /// Note that this method is not an Add operation, please use 
        /// "AddPositionZ" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetPositionZ(this Transform obj, float value)
        {
            var actual = obj.position;
            var position = new Vector3(actual.x, actual.y, value);

            obj.position = position;
        }

        /// <summary>
        /// This method sets the position on the X, Y and Z axis of 'transform.position'. 
        /// Note that this method is not an Add operation, please use 
        /// "AddPosition" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be setted to the X axis.</param>
        /// <param name="y">Value to be setted to the Y axis.</param>
        /// <param name="z">Value to be setted to the Z axis.</param>
        public static void DSSetPosition(this GameObject obj, float x, float y, float z)
        {
            obj.transform.DSSetPosition(x, y, z);
        }

        /// <summary>
        /// This method sets the position on the X, Y and Z axis of 'transform.position'. 
        /// Note that this method is not an Add operation, please use 
        /// "AddPosition" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be setted to the X axis.</param>
        /// <param name="y">Value to be setted to the Y axis.</param>
        /// <param name="z">Value to be setted to the Z axis.</param>
        public static void DSSetPosition(this Transform obj, float x, float y, float z)
        {
            obj.position = new Vector3(x, y, z);
        }

        /// <summary>
        /// Sets the position of 'transform.position' with a 'Vector3' value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="position">3D vector position value.</param>
        public static void DSSetPosition(this GameObject obj, Vector3 position)
        {
            obj.transform.DSSetPosition(position);
        }

        /// <summary>
        /// Sets the position of 'transform.position' with a 'Vector3' value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="position">3D vector position value.</param>
        public static void DSSetPosition(this Transform obj, Vector3 position)
        {
            obj.position = position;
        }

        /// <summary>
        /// This method sets the position on the X, Y and Z axis of 'transform.position' 
        /// with the same value in all axis.
        /// Note that this method is not an Add operation, please use "AddPosition" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be setted to the X,Y and Z axis.</param>
        public static void DSSetPosition(this GameObject obj, float xyz)
        {
            obj.transform.DSSetPosition(xyz);
        }

        /// <summary>
        /// This method sets the position on the X, Y and Z axis of 'transform.position' 
        /// with the same value in all axis.
        /// Note that this method is not an Add operation, please use "AddPosition" 
        /// to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="xyz">Value to be setted to the X,Y and Z axis.</param>
        public static void DSSetPosition(this Transform obj, float xyz)
        {
            // Places the object on the world diagonal. For example, 3 gives (3,3,3).
            obj.position = new Vector3(xyz, xyz, xyz);
        }

        /// <summary>
        /// This method sets the position on the X axis of 'transform.localPosition'. 
        /// Note that this method is not an 'Add' operation, please use
        /// "AddLocalPositionX" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetLocalPositionX(this GameObject obj, float value)
        {
            obj.transform.DSSetLocalPositionX(value);
        }

        /// <summary>
        /// This method sets the position on the X axis of 'transform.localPosition'. 
        /// Note that this method is not an 'Add' operation, please use
        /// "AddLocalPositionX" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetLocalPositionX(this Transform obj, float value)
        {
            var actual = obj.localPosition;
            // Only local x is replaced. Local y and z are kept as read.
            var position = new Vector3(value, actual.y, actual.z);

            obj.localPosition = position;
        }

        /// <summary>
        /// This method sets the position on the Y axis of 'transform.localPosition'. 
        /// Note that this method is not an 'Add' operation, please use 
        /// "AddLocalPositionY" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetLocalPositionY(this GameObject obj, float value)
        {
            obj.transform.DSSetLocalPositionY(value);
        }

        /// <summary>
        /// This method sets the position on the Y axis of 'transform.localPosition'. 
        /// Note that this method is not an 'Add' operation, please use 
        /// "AddLocalPositionY" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetLocalPositionY(this Transform obj, float value)
        {
            var actual = obj.localPosition;
            var position = new Vector3(actual.x, value, actual.z);

            obj.localPosition = position;
        }

        /// <summary>
        /// This method sets the position on the Z axis of 'transform.localPosition'. 
        /// Note that this method is not an 'Add' operation, please use 
        /// "AddLocalPositionZ" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetLocalPositionZ(this GameObject obj, float value)
        {
            obj.transform.DSSetLocalPositionZ(value);
        }

        /// <summary>
        /// This method sets the position on the Z axis of 'transform.localPosition'. 
        /// Note that this method is not an 'Add' operation, please use 
        /// "AddLocalPositionZ" to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="value">Value to be setted.</param>
        public static void DSSetLocalPositionZ(this Transform obj, float value)
        {
            var actual = obj.localPosition;
            var position = new Vector3(actual.x, actual.y, value);

            obj.localPosition = position;
        }

        /// <summary>
        /// This method sets the position of 'transform.localPosition' on the X, Y, 
        /// and Z axis with three 'float' values representing each index.
        /// Note that this method is not an 'Add' operation, please use "AddLocalPosition"
        /// to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be setted to the X axis.</param>
        /// <param name="y">Value to be setted to the Y axis.</param>
        /// <param name="z">Value to be setted to the Z axis.</param>
        public static void DSSetLocalPosition(this GameObject obj, float x, float y, float z)
        {
            obj.transform.DSSetLocalPosition(x, y, z);
        }

        /// <summary>
        /// This method sets the position of 'transform.localPosition' on the X, Y, 
        /// and Z axis with three 'float' values representing each index.
        /// Note that this method is not an 'Add' operation, please use "AddLocalPosition"
        /// to sum and take advantage of the previous position.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="x">Value to be setted to the X axis.</param>
        /// <param name="y">Value to be setted to the Y axis.</param>
        /// <param name="z">Value to be setted to the Z axis.</param>
        public static void DSSetLocalPosition(this Transform obj, float x, float y, float z)
        {
            obj.localPosition = new Vector3(x, y, z);
        }

        /// <summary>
        /// Sets the position of 'transform.localPosition' with a vector3 value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="position">3D Vector value to be setted.</param>
        public static void DSSetLocalPosition(this GameObject obj, Vector3 position)
        {
            obj.transform.DSSetLocalPosition(position);
        }

        /// <summary>
        /// Sets the position of 'transform.localPosition' with a vector3 value.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="position">3D Vector value to be setted.</param>
        public static void DSSetLocalPosition(this Transform obj, Vector3 position)
        {
            obj.localPosition = position;
        }

        /// <summary>
        /// Sets every local axis to the same value. For example, 0 puts the object at its parent's
        /// origin.
        /// </summary>
        public static void DSSetLocalPosition(this GameObject obj, float xyz)
        {
            obj.transform.DSSetLocalPosition(xyz);
        }

        public static void DSSetLocalPosition(this Transform obj, float xyz)
        {
            obj.localPosition = new Vector3(xyz, xyz, xyz);
        }

        #endregion

        #region Copy Position

        /// <summary>
        /// Copies the reference values of 'transform.position' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyPosition(this GameObject obj, GameObject objectToCopy)
        {
            obj.transform.DSCopyPosition(objectToCopy.transform);
        }

        /// <summary>
        /// Copies the reference values of 'transform.position' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyPosition(this GameObject obj, Transform objectToCopy)
        {
            obj.transform.DSCopyPosition(objectToCopy);
        }

        /// <summary>
        /// Copies the reference values of 'transform.position' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyPosition(this Transform obj, GameObject objectToCopy)
        {
            obj.DSCopyPosition(objectToCopy.transform);
        }

        /// <summary>
        /// Copies the reference values of 'transform.position' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyPosition(this Transform obj, Transform objectToCopy)
        {
            // Copies the world position, so the two objects coincide even if their parents differ.
            obj.position = objectToCopy.position;
        }

        #endregion

        #region Copy LocalPosition

        /// <summary>
        /// Copies the reference value of 'transform.localPosition' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyLocalPosition(this GameObject obj, GameObject objectToCopy)
        {
            obj.transform.DSCopyLocalPosition(objectToCopy.transform);
        }

        /// <summary>
        /// Copies the reference value of 'transform.localPosition' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyLocalPosition(this GameObject obj, Transform objectToCopy)
        {
            obj.transform.DSCopyLocalPosition(objectToCopy);
        }

        /// <summary>
        /// Copies the reference value of 'transform.localPosition' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyLocalPosition(this Transform obj, GameObject objectToCopy)
        {
            obj.DSCopyLocalPosition(objectToCopy.transform);
        }

        /// <summary>
        /// Copies the reference value of 'transform.localPosition' from one game object to another.
        /// </summary>
        /// <param name="obj">Object that the value will be copied to.</param>
        /// <param name="objectToCopy">Object that the value will be copied from.</param>
        public static void DSCopyLocalPosition(this Transform obj, Transform objectToCopy)
        {
            // Copies the local value only. World positions match only when both parents share the
            // same world transform.
            obj.localPosition = objectToCopy.localPosition;
        }

        #endregion
    }
}
