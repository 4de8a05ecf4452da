using UnityEngine;

namespace ObraNor
{
    /// <summary>
    /// Screen to world conversion through the camera tagged MainCamera. Camera.main is null when no
    /// such camera exists, and then the call throws.
    /// </summary>
    public static class DSVector3
    {
        /// <summary>
        /// Screen to World Point
        /// </summary>
        /// <param name="vector">
        /// ScreenPosition
        /// </param>
        public static Vector3 DSToWorldPoint(this Vector3 vector)
        {
            // For a perspective camera, z is the distance from the camera. A z of 0 returns the
            // camera position for any x and y.
            return Camera.main.ScreenToWorldPoint(vector);
        }

        /// <summary>
        /// Screen to World Point with default values.
        /// </summary>
        /// <param name="vector">
        /// ScreenPosition
        /// </param>
        public static Vector3 DSToWorldPoint(this Vector3 vector, int? defaultX = null, int? defaultY = null, int? defaultZ = null)
        {
            // Overrides replace world coordinates after conversion. Example: a result of (3.2,
            // 1.5, -10) with defaultZ 0 gives (3.2, 1.5, 0).
            var points = vector.DSToWorldPoint();
            points = new Vector3(
                defaultX ?? points.x,
                defaultY ?? points.y,
                defaultZ ?? points.z);
            return points;
        }

    }
}
