using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A fresh start of the game for each test: the scenes as the start builds them, "_Menu" loaded,
/// then driven through the engine's host side as a player would. A test fails if a script threw.
/// </summary>
public abstract class GameSession : IDisposable
{
    protected readonly SaveManager save = new SaveManager();

    protected GameSession()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Local.Reachable = true;
        Local.Reported.Clear();
        Application.systemLanguage = SystemLanguage.English;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Global.score = Global.level = 0;
        Global.lastHit = 0;
        Global.isStarted = Global.hasShot = Global.hasAlert = Global.isMenuMove = false;
        Global.isMenu = Global.canChangePosition = Global.isRigidbodyBlocked = true;
        Scenes.Register();
    }

    /// <summary>Opens the game on its menu, as the device does at launch.</summary>
    protected void Launch()
    {
        Host.LoadScene("_Menu");
        Host.Frame();
    }

    public void Dispose()
    {
        Exception[] errors = Host.Errors.ToArray();
        Host.Reset();
        if (Directory.Exists(Application.persistentDataPath))
            Directory.Delete(Application.persistentDataPath, true);
        Assert.Empty(errors);
    }

    protected static void Tap(string name)
    {
        Assert.True(Host.Tap(name), "nothing to tap named " + name);
    }

    protected static void Wait(float seconds)
    {
        Host.Wait(seconds);
    }

    /// <summary>From the menu: the level button, the bonus chooser's start, and the loading overlay.</summary>
    protected static void StartLevel(int level)
    {
        Tap("Level" + level);
        Tap("StartAfterBonus");
        Wait(2);
        Assert.Equal("Level" + level, Host.SceneName);
    }

    protected static void Hit(string part, string other, float speed)
    {
        Host.Collide(Host.FindPath(part), Host.FindPath(other), new Vector3(0, speed, 0));
    }

    protected static bool Shown(string path)
    {
        return Host.FindPath(path) != null;
    }

    protected static string Text(string path)
    {
        GameObject go = Host.FindPath(path);
        return go.GetComponent<Text>() != null ? go.GetComponent<Text>().text : go.GetComponent<TextMesh>().text;
    }

    protected static bool Logged(string part)
    {
        return Host.Log.Any(line => line.Contains(part));
    }

    protected static void Near(float expected, float actual)
    {
        Assert.True(Math.Abs(expected - actual) < 0.01f, "expected " + expected + " but was " + actual);
    }
}
