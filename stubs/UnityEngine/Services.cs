// Stand-in for Unity's engine: PlayerPrefs kept in memory, Input set by the host, Debug printing,
// Gizmos drawing nothing, Resources served from a registry the host fills, Application handing
// its requests to the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences exist only in memory and are lost when the process ends, and Save does
        /// nothing, unlike Unity, which stores them on the device.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save() { }
    }

    public static class Input
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> buttons = new HashSet<string>(), pressed = new HashSet<string>();

        /// <summary>Host: sets an axis (stays until set again); the button of that name is held while it is not 0.</summary>
        public static void SetAxis(string name, float value) { axes[name] = value; SetButton(name, value != 0f); }
        /// <summary>Host: holds a button down, or lets it go.</summary>
        public static void SetButton(string name, bool down)
        {
            if (down && buttons.Add(name)) pressed.Add(name);
            if (!down) buttons.Remove(name);
        }
        internal static void Reset() { axes.Clear(); buttons.Clear(); pressed.Clear(); }

        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
        public static float GetAxisRaw(string name) { return Math.Sign(GetAxis(name)); }
        public static bool GetButton(string name) { return buttons.Contains(name); }
        public static bool GetButtonDown(string name) { return pressed.Contains(name); }
        /// <summary>
        /// The real keyboard is never read: this is true only in a frame where the host pressed a
        /// button named after the key, for example SetButton("Space", true).
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key.ToString()); }
        internal static void EndFrame() { pressed.Clear(); }
    }

    public enum KeyCode { None, Escape, Space, Return }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
        /// <summary>
        /// The DrawLine and DrawRay calls, like all the Gizmos calls below, draw nothing, unlike
        /// Unity, which shows them in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>Host: registers an asset under its Resources path.</summary>
        public static void Register(string path, Object asset) { assets[path] = asset; }
        internal static void Clear() { assets.Clear(); }
        public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            if (o is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)o).GetComponent(type);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static bool isEditor = false;
        public static string loadedLevelName = "";
        public static void LoadLevel(string name) { Console.WriteLine("Application.LoadLevel: " + name); Host.RequestLevel(name); }
        public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
        /// <summary>
        /// Only prints a line here, unlike Unity, which closes a built player; OpenURL below
        /// likewise only prints the address.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
    }
}
