/*
 * Maps an upgrade level to two tuning values: a score multiplier that rises by 0.1 per level, and
 * a bomb force of the level plus one.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {

    public static float GetMultiplier(int upgradeLevel)
    {
        switch (upgradeLevel)
        {
            case 1:
                return 1.1f;
            case 2:
                return 1.2f;
            case 3:
                return 1.3f;
            case 4:
                return 1.4f;
            case 5:
                return 1.5f;
            // Level 0, negative levels and any level above 5 give 1, which means no bonus.
            default:
                return 1f;
        }
    }

    public static float GetBombForce(int upgradeLevel)
    {

        switch (upgradeLevel)
        {
            case 1:
                return 2f;
            case 2:
                return 3f;
            case 3:
                return 4f;
            case 4:
                return 5f;
            case 5:
                return 6f;
            // The fallback equals level 1's value of 2, so a level of 0 and a level of 1 give the
            // same force.
            default:
                return 2f;
        }
    }
}
