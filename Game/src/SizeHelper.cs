/*
 * Returns a default size scale for each character name; names not listed, Prankster included, get
 * 1, the same as Toon.
 */
using UnityEngine;

public class SizeHelper : MonoBehaviour {

    public static float GetDefaultSizeByCharacter(string characterName)
    {
        switch (characterName)
        {
            case "Toon":
                return 1f;
            case "Elephant":
                return 1.3f;
            case "Beer Man":
                return 1.2f;
            case "Octopus":
                return 0.8f;
            case "Snake":
                return 0.8f;
            case "Birdie":
                return 0.7f;
            default:
                return 1f;
        }
    }

}
