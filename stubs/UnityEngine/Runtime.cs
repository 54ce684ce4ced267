// Stand-in for Unity's runtime services (Time, PlayerPrefs, Debug, Application, Input, Camera,
// SceneManagement). Not Unity: only what the game's scripts call; the host sets the inputs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's step times timeScale.</summary>
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    /// <summary>In memory for the process, kept across scene loads.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum SystemLanguage { English, Vietnamese }

    public static class Application
    {
        /// <summary>English unless the host sets it.</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void Quit() => Host.quit = true;
    }

    public enum KeyCode { Escape }

    /// <summary>Set by the host for the next frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<int> buttons = new HashSet<int>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The camera on the object tagged "MainCamera".</summary>
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.next = sceneBuildIndex;
    }
}
