// The game's start: the host registers the scenes, loads "_Menu", then plays what the player types
// on standard input, printing after each command what is on screen and what the scripts printed.
//   tap NAME | slide NAME VALUE | key NAME | hit PART OTHER SPEED | wait SECONDS | show | quit
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
    /// <summary>
    /// How many Host.Log entries have already been written, so that each Show prints only the
    /// entries added since the last listing.
    /// </summary>
    static int printed;

    static void Main()
    {
        // Set before any scene loads, so scripts that read Application.platform while the menu
        // wakes and starts already see Android.
        Application.platform = RuntimePlatform.Android;
        Scenes.Register();
        Host.LoadScene("_Menu");
        // One frame runs before the first listing, so the menu's scripts have started before
        // anything is shown.
        Host.Frame();
        Show();
        string line;
        // The loop stops at the end of input or once the game itself asks to quit, for example
        // through a Quit button.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so extra spaces between words change nothing and a blank
            // line is skipped.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // quit leaves at once, with no echo and no final listing.
            if (words[0] == "quit")
                break;
            Console.WriteLine("> " + line.Trim());
            // Play is false only for an unknown command or a wrong word count or number; the usage
            // line is printed and the listing still follows.
            if (!Play(words))
                Console.WriteLine("? tap NAME | slide NAME VALUE | key NAME | hit PART OTHER SPEED | wait SECONDS | show | quit");
            Show();
        }
        if (Host.QuitRequested)
            Console.WriteLine("The game quit.");
    }

    static bool Play(string[] w)
    {
        float number;
        switch (w[0])
        {
            case "tap":
                // A name with nothing to tap prints a "!" line but counts as a known command, so
                // no usage line is added.
                return w.Length == 2 && Said(Host.Tap(w[1]), "nothing to tap named " + w[1]);
            case "slide":
                // Needs exactly three words and a number, e.g. "slide SizeSlider 1.5".
                return w.Length == 3 && Number(w[2], out number) && Said(Host.Slide(w[1], number), w[1] + " takes no input");
            case "key":
                KeyCode key;
                // Key names are matched ignoring case, so "key escape" holds KeyCode.Escape.
                if (w.Length != 2 || !Enum.TryParse(w[1], true, out key))
                    return false;
                Host.HoldKey(key);
                return true;
            case "hit":
                if (w.Length != 4 || !Number(w[3], out number))
                    return false;
                GameObject part = Host.FindPath(w[1]), other = Host.FindPath(w[2]);
                if (part == null || other == null)
                    return Said(false, "nothing named " + (part == null ? w[1] : w[2]));
                // The speed becomes the y part of the velocity handed to the collision; "hit Head
                // Ground 3" gives (0, 3, 0), length 3.
                Host.Collide(part, other, new Vector3(0, number, 0));
                return true;
            case "wait":
                if (w.Length != 2 || !Number(w[1], out number))
                    return false;
                Host.Wait(number);
                return true;
            case "show":
                return true;
        }
        return false;
    }

    static bool Number(string text, out float number)
    {
        // Invariant culture, so "0.5" reads as one half whatever the machine's locale.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }

    static bool Said(bool done, string otherwise)
    {
        if (!done)
            Console.WriteLine("! " + otherwise);
        // Always true: a known command whose target is missing is reported by its own "!" line,
        // not by the usage line.
        return true;
    }

    static void Show()
    {
        Console.Write(Host.Listing());
        for (; printed < Host.Log.Count; printed++)
            Console.WriteLine("| " + Host.Log[printed]);
        Console.WriteLine();
    }
}
