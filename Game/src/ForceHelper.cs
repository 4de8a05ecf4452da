/*
 * Builds the push force for a ForceType from Global settings, scales it by forceMultiplier and
 * divides it by the stored weight.
 */
using UnityEngine;

public class ForceHelper : MonoBehaviour
{
    public enum ForceType
    {
        Normal,
        Bullet,
        Catapulte
    }

    public static Vector3 GetForce(ForceType type)
    {
        Vector3 force = Vector3.zero;
        switch (type)
        {
            case ForceType.Catapulte:
                // Catapulte ignores puppetControl's direction. With power 10, multiplier 1 and
                // weight 2, the result is (0,1,1)*15/2 = (0,7.5,7.5).
                force = new Vector3(0, 1, 1) * Global.forcePower * Global.stats.forceMultiplier * 1.5f;
                break;
            default:
                force = Global.puppetControl.forceDirection * Global.forcePower * Global.stats.forceMultiplier;
                break;
        }

        // A weight of zero or below returns the force undivided, which avoids division by zero.
        if (Global.stats.weigth <= 0)
            return force;

        force = force / Global.stats.weigth;
        return force;
    }
}
