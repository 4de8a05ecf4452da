using UnityEngine;

public class Characters : MonoBehaviour
{
    public static readonly string Toon = "Toon";
    public static readonly string Elephant = "Elephant";
    public static readonly string BeerMan = "Beer Man";
    public static readonly string Octopus = "Octopus";
    public static readonly string Snake = "Snake";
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
            default:
                return Toon;
        }
    }
}
