// Stand-in for the game engine (UnityEngine): time, physics settings, saved preferences, the
// application, input, screen and web requests, written from what this project's code calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Read-only and equal to the frame time here, unlike Unity, where it is a settable fixed
        /// step independent of the frame rate.
        /// </summary>
        public static float fixedDeltaTime { get { return Host.FrameTime; } }
        public static float deltaTime { get { return Host.FrameTime * timeScale; } }
        public static float unscaledDeltaTime { get { return Host.FrameTime; } }
        public static float time { get { return (float)Host.scaledTime; } }
        public static float fixedTime { get { return (float)Host.scaledTime; } }
        /// <summary>Runs on whatever the time scale is.</summary>
        public static float realtimeSinceStartup { get { return (float)Host.realTime; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal bool done;
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }

        /// <summary>A value stored as another type reads as the default.</summary>
        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }
    }

    public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android }

    public enum SystemLanguage { English, French, Italian, Russian, Spanish }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-stand-in-data");

        public static int loadedLevel { get { return Host.sceneOrder.IndexOf(Host.SceneName); } }
        /// <summary>Loads at the end of the frame; an unknown name is reported and ignored.</summary>
        public static void LoadLevel(string name) { Host.RequestLoad(name); }
        public static void LoadLevel(int index) { Host.RequestLoad(Host.sceneOrder.ElementAtOrDefault(index)); }
        public static bool CanStreamedLevelBeLoaded(string name) { return Host.sceneOrder.Contains(name); }
        /// <summary>
        /// Only prints the address; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Host.Print("[engine] open URL " + url); }
        public static void Quit() { Host.QuitRequested = true; }

        /// <summary>Nothing is drawn here, so the saved frame is a blank one-pixel placeholder image.</summary>
        public static void CaptureScreenshot(string path)
        {
            File.WriteAllBytes(path, Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC"));
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Host.heldKeys.Contains(key); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Plain settable fields here; in Unity width and height are read-only and give the real
        /// screen size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The same fixed text on every run and device.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "stand-in-device"; } }
    }

    public static class Resources
    {
        /// <summary>Every object, including inactive ones and those outside any scene.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Host.objects.Cast<Object>().Concat(Host.objects.SelectMany(o => o.components))
                .OfType<T>().ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
    }

    /// <summary>
    /// There is no network here: a request is kept in Host.Requests, where the host can list it, and
    /// completes at once with an empty answer.
    /// </summary>
    public class WWW
    {
        public readonly string url;
        public readonly WWWForm form;
        public string error { get { return null; } }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
            Host.Requests.Add(this);
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }

    public class WWWForm
    {
        public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            // The MIME type is ignored here.
            fields[fieldName] = fileName;
            files[fileName] = contents;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored and AddComponent never adds it, unlike Unity, which adds a missing
        /// required component first.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
