// A short example of the ObraNor helpers on the stand-in engine: each line prints what one did.
using System;
using ObraNor;
using UnityEngine;

static class Program
{
    static void Main()
    {
        var parent = new GameObject("Parent");
        var child = new GameObject("Child");
        // The child is parented before any position is set, so its local and world positions
        // differ and the first print shows both.
        child.transform.parent = parent.transform;

        parent.DSSetPosition(10, 0, 0);
        child.DSSetLocalPosition(1, 2, 3);
        Console.WriteLine("child of a parent at " + parent.transform.position + ": local " + child.transform.localPosition + ", world " + child.transform.position);
        // Local and world positions are printed again so the output shows how DSAddPositionY
        // changed each of them.
        child.DSAddPositionY(5);
        Console.WriteLine("after DSAddPositionY(5): local " + child.transform.localPosition + ", world " + child.transform.position);

        child.DSSetRotation(Quaternion.Euler(0, 90, 0));
        Console.WriteLine("DSSetRotation to Euler(0, 90, 0): euler angles " + child.transform.eulerAngles);
        child.DSAddScale(0.5f);
        Console.WriteLine("DSAddScale(0.5): scale " + child.transform.localScale);

        DSPlayerPrefs.DSSetColor("tint", DSUtils.ColorFromHex("FF8000"));
        DSPlayerPrefs.DSSetIntArray("scores", new[] { 3, 1, 4 });
        // Reading the values back through DSGetColor and DSGetIntArray right after the sets shows
        // whether each one survives being stored.
        Console.WriteLine("colour stored and read back: " + DSPlayerPrefs.DSGetColor("tint"));
        Console.WriteLine("int array stored and read back: " + string.Join(", ", DSPlayerPrefs.DSGetIntArray("scores")));

        child.DSOnCrossLimit(-5, 5, DSAxis.X, () => Console.WriteLine("DSOnCrossLimit: the child at x " + child.transform.position.x + " is past 5"));

        Console.WriteLine("ColorFromHex(\"3A8EFF\"): " + DSUtils.ColorFromHex("3A8EFF"));
        Console.WriteLine("ToEnum<DSAxis>(\"Z\"): " + "Z".ToEnum<DSAxis>() + ", ToEnum<DSAxis>(\"W\", XYZ): " + "W".ToEnum<DSAxis>(DSAxis.XYZ));
    }
}
