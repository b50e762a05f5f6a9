// Stand-in for the Unity engine; not Unity's code.
// Time, input, saved settings, the application, random numbers and scene loading.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Return = 13,
        Escape = 27
    }

    public static class Input
    {
        /// <summary>True in the frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keys.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return Host.axes.GetValueOrDefault(axisName);
        }
    }

    /// <summary>Kept in memory: each start is a fresh install.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.GetValueOrDefault(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("OpenURL " + url);
        }

        /// <summary>Ends the host's loop.</summary>
        public static void Quit()
        {
            Host.Quitted = true;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float value => (float)random.NextDouble();

        /// <summary>The upper bound is left out.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return Host.scene;
        }

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.Request(Host.IndexOf(sceneName), null);
        }

        /// <summary>Progress shows 0.9 after one frame, and 1 when the scene has loaded at the end of the next.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation();
            Host.Request(sceneBuildIndex, operation);
            return operation;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(Host.IndexOf(sceneName));
        }
    }
}
