// Stand-ins for Unity's static services (Unity's engine is not available here): Time, Screen,
// Cursor, Application, Debug and Resources. The host sets what a real player would.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            deltaTime = step;
            time += step;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = 0f;
            time = 0f;
            frameCount = 0;
        }
    }

    public static class Screen
    {
        public static bool lockCursor;
        public static int width = 1920;
        public static int height = 1080;

        public static Resolution currentResolution
        {
            get
            {
                Resolution resolution = new Resolution();
                resolution.width = width;
                resolution.height = height;
                return resolution;
            }
        }

        public static Resolution[] resolutions
        {
            get { return new Resolution[] { currentResolution }; }
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        /// <summary>Set by Quit; the host stops when it sees it.</summary>
        public static bool quitRequested { get; private set; }

        /// <summary>PERSISTENT_DATA_PATH, else ~/.config/unity3d/Game; made on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Game");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestScene(name);
        }

        public static void Quit()
        {
            quitRequested = true;
        }

        internal static void Reset()
        {
            quitRequested = false;
            loadedLevelName = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>The prefab registered under name, or null.</summary>
        public static Object Load(string path)
        {
            GameObject prefab;
            return prefabs.TryGetValue(path, out prefab) ? prefab : null;
        }

        /// <summary>Stand-in only: the host registers its prefabs; they leave the scene.</summary>
        public static void Register(string path, GameObject prefab)
        {
            Engine.MakeAsset(prefab);
            prefabs[path] = prefab;
        }
    }
}
