/*
 * Returns a default weight for each character name; names not listed get 1. Snake and Birdie share
 * 0.8, and Elephant is the heaviest at 1.5.
 */
using UnityEngine;

public class WeightHelper : MonoBehaviour {

    public static float GetDefaultWeightByCharacter(string characterName)
    {
        switch (characterName)
        {
            case "Toon":
                return 1.1f;
            case "Elephant":
                return 1.5f;
            case "Beer Man":
                return 1.2f;
            case "Octopus":
                return 1f;
            case "Snake":
                return 0.8f;
            case "Birdie":
                return 0.8f;
            default:
                return 1f;
        }
    }

}
