// Stand-in for the engine (UnityEngine): time, application, scenes, saved keys, input, log, screen,
// network test and audio listener. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
        public static float time { get { return (float)EngineHost.time; } }
        public static float timeSinceLevelLoad { get { return (float)(EngineHost.time - EngineHost.levelLoadTime); } }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static int loadedLevel { get { return EngineHost.sceneIndex; } }
        public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
        public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }
        /// <summary>
        /// OpenURL only writes the address to the console here, where Unity opens it in the system
        /// browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
        public static void Quit() { EngineHost.quitRequested = true; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Keys live only in this dictionary for the life of the process and Save does nothing,
        /// unlike Unity, which keeps PlayerPrefs on disk between runs.
        /// </summary>
        static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return keys.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { keys[key] = value; }
        public static void SetFloat(string key, float value) { keys[key] = value; }
        public static bool HasKey(string key) { return keys.ContainsKey(key); }
        public static void DeleteAll() { keys.Clear(); }
        public static void Save() { }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly bool[] down = new bool[3], up = new bool[3];
        public static Vector3 mousePosition { get; internal set; }

        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }

        internal static void EndFrame() { Array.Clear(down, 0, 3); Array.Clear(up, 0, 3); }
        internal static void Clear() { axes.Clear(); EndFrame(); mousePosition = Vector3.zero; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        /// <summary>
        /// The context object is dropped here, while Unity uses it to link the log entry to that
        /// object.
        /// </summary>
        public static void LogError(object message, Object context) { LogError(message); }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }

        /// <summary>
        /// The fullscreen argument is ignored here, while Unity also switches fullscreen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum ConnectionTesterStatus { Undetermined = -1 }

    public static class Network
    {
        /// <summary>Throws where the machine has no network interface up but loopback.</summary>
        public static ConnectionTesterStatus TestConnection()
        {
            bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            if (!up) throw new InvalidOperationException("No network interface is up");
            return ConnectionTesterStatus.Undetermined;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.loadedScene }; }
        public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName); }
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>The scripts import this namespace and call nothing in it.</summary>
    public static class Analytics { }
}
