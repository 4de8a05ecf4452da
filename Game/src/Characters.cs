/*
 * Keeps each playable character's name as a string, and GetName turns any input into one of those
 * names, so callers always get a known character.
 */
using UnityEngine;

public class Characters : MonoBehaviour
{
    public const string Toon = "Toon";
    public const string Elephant = "Elephant";
    public const string BeerMan = "Beer Man";
    public const string Octopus = "Octopus";
    public const string Snake = "Snake";
    /// <summary>
    /// As static readonly rather than const, Birdie cannot be a case label, so the switch matches
    /// its literal text.
    /// </summary>
    public static readonly string Birdie = "Birdie";

    /// <summary>
    /// Known names map to their constant. Any other string, or null, falls back to Toon.
    /// </summary>
    public static string GetName(string n)
    {
        switch(n)
        {
            case "Toon":
                return Toon;
            case "Elephant":
                return Elephant;
            case "Beer Man":
                return BeerMan;
            case "Octopus":
                return Octopus;
            case "Snake":
                return Snake;
            case "Birdie":
                return Birdie;
            // Matching is case-sensitive: "snake" returns Toon, not Snake.
            default:
                return Toon;
        }
    }
}
