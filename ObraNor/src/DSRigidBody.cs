using UnityEngine;

namespace ObraNor
{
    /// <summary>
    /// Extension helpers that switch a body between scripted motion (kinematic) and simulated
    /// motion. Only the Rigidbody overloads tolerate a null body.
    /// </summary>
    public static class DSRigidBody
    {

        #region IsKinematic = True
        /// <summary>
        /// Set Rigidbody to isKinematic
        /// </summary>
        /// <param name="rigidbody"> Rigidbody component </param>
        public static void DSSetKinematic(this Rigidbody rigidbody)
        {
            // Unity's overloaded null check also catches a destroyed Rigidbody, so a missing body
            // is a no-op here.
            if (rigidbody == null)
                return;
            rigidbody.isKinematic = true;
        }

        /// <summary>
        /// Set Rigidbody to Kinematic
        /// </summary>
        /// <param name="obj"> GameObject </param>
        public static void DSSetKinematic(this GameObject obj)
        {
            // The GameObject overload goes through the Transform overload, so it throws when no
            // Rigidbody is attached.
            DSSetKinematic(obj.transform);
        }

        /// <summary>
        /// Set Rigidbody to Kinematic
        /// </summary>
        /// <param name="obj"> Transform </param>
        public static void DSSetKinematic(this Transform obj)
        {
            // No null check here, unlike the Rigidbody overload: an object without a Rigidbody
            // throws on the next line.
            Rigidbody rigidbody = obj.GetComponent<Rigidbody>();
            rigidbody.isKinematic = true;
        }
        #endregion

        #region IsKinematic = False
        /// <summary>
        /// Set Rigidbody to Not isKinematic
        /// </summary>
        /// <param name="rigidbody"> Rigidbody component </param>
        public static void DSSetNotKinematic(this Rigidbody rigidbody)
        {
            if (rigidbody == null)
                return;
            rigidbody.isKinematic = false;
        }

        /// <summary>
        /// Set Rigidbody to Not Kinematic
        /// </summary>
        /// <param name="obj"> GameObject </param>
        public static void DSSetNotKinematic(this GameObject obj)
        {
            // Delegates to the Transform overload, which throws when no Rigidbody is attached.
            DSSetNotKinematic(obj.transform);
        }

        /// <summary>
        /// Set Rigidbody to Not Kinematic
        /// </summary>
        /// <param name="obj"> Transform </param>
        public static void DSSetNotKinematic(this Transform obj)
        {
            // Same rule as DSSetKinematic on a Transform: a missing Rigidbody throws instead of
            // being ignored.
            Rigidbody rigidbody = obj.GetComponent<Rigidbody>();
            rigidbody.isKinematic = false;
        }
        #endregion
    }
}
