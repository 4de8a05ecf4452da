/*
 * Converts between six-digit hex strings without a leading '#' and Unity colours, and picks a
 * default colour for each character name from the hex constants.
 */
using UnityEngine;

public class ColorHelper : MonoBehaviour {

    public static string BLUE = "3A8EFF";
    public static string GREY = "838383";
    public static string GREEN = "4DC91E";
    public static string ORANGE = "FF9200";
    public static string DARK_GREEN = "024716";
    public static string PINK = "FF7777";
    public static string RED = "F22E2E";

    public static Color GetDefaultColorByCharacter(string characterName)
    {
        switch (characterName)
        {
            case "Toon":
                return HexToColor(BLUE);
            case "Elephant":
                return HexToColor(GREY);
            case "Beer Man":
                return HexToColor(GREEN);
            case "Octopus":
                return HexToColor(ORANGE);
            case "Snake":
                return HexToColor(DARK_GREEN);
            case "Birdie":
                return HexToColor(PINK);
            case "Prankster":
                return HexToColor(DARK_GREEN);
            default:
                return HexToColor(BLUE);
        }
    }

    public static Color HexToColor(string hexa)
    {
        // Each pair of digits is one channel, so "FF9200" gives r=255, g=146, b=0. A string
        // shorter than six characters makes Substring throw, and a non-hex digit makes Byte.Parse
        // throw.
        byte r = System.Byte.Parse(hexa.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = System.Byte.Parse(hexa.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = System.Byte.Parse(hexa.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

        // Alpha is fixed at 255, and the Color32 converts implicitly to a Color with each channel
        // scaled to the range 0 to 1.
        return new Color32(r, g, b, 0xFF);
    }

    // x2 : Output hex numbers in upper case with two digits
    public static string ColorToHex(Color32 color)
    {
        // Alpha is dropped, so HexToColor(ColorToHex(c)) returns c made fully opaque.
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
        return hex;
    }
}
