// Stand-in for Unity's engine services, which are not rebuilt here: Time, Debug, PlayerPrefs (kept in
// PlayerPrefs.txt in the working folder), Input, Application, SceneManager and AsyncOperation.
// Only the members that src/ and play/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        /// <summary>True as in Unity's editor and development builds; a test sets false to play a release build.</summary>
        public static bool isDebugBuild { get; set; } = true;
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        /// <summary>
        /// Prints only the exception's type and message; Unity's console also records the stack
        /// trace.
        /// </summary>
        public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;
        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }
        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
        /// <summary>
        /// Every set or DeleteAll rewrites PlayerPrefs.txt at once, whereas Unity writes prefs to
        /// disk on Save or on quit.
        /// </summary>
        static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "\t" + p.Value));
    }

    /// <summary>
    /// Only letter keys exist here, unlike Unity's KeyCode, which lists many more keys with other
    /// numeric values.
    /// </summary>
    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>Stand-in only: the start presses a key, seen by GetKeyDown in the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);
    }

    public static class Application
    {
        /// <summary>Stand-in only: set by Quit, ends the start.</summary>
        public static bool quitRequested;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url + " (no browser here)");
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitRequested = true;
        }
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(string levelName) => SceneManager.LoadSceneAsync(levelName);
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
        internal string scene;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action setUp)> build = new List<(string, Action)>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static Scene active = new Scene { buildIndex = -1 };
        static string waiting;

        /// <summary>Stand-in only: the start registers the build list in order, each scene with its set-up.</summary>
        public static void AddToBuild(string name, Action setUp) => build.Add((name, setUp));
        public static int sceneCountInBuildSettings => build.Count;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            if (InBuild(sceneName)) waiting = sceneName;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!InBuild(sceneName)) return null;
            var operation = new AsyncOperation { scene = sceneName };
            operations.Add(operation);
            return operation;
        }
        static bool InBuild(string sceneName)
        {
            if (build.Any(s => s.name == sceneName)) return true;
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            return false;
        }

        /// <summary>
        /// Async loads gain a fixed 0.3 of progress per frame up to 0.9, while in Unity progress
        /// follows the real loading.
        /// </summary>
        internal static void EndOfFrame()
        {
            var ready = operations.Where(o => o.progress >= 0.9f && o.allowSceneActivation).ToList();
            foreach (var o in operations.Except(ready)) o.progress = Math.Min(0.9f, o.progress + 0.3f);
            if (ready.Count > 0) waiting = ready[0].scene;
            if (waiting == null) return;
            Load(waiting);
            waiting = null;
            foreach (var o in ready)
            {
                o.progress = 1f;
                o.isDone = true;
                operations.Remove(o);
            }
        }

        /// <summary>Everything not kept by DontDestroyOnLoad goes, the set-up runs, then Awake of the whole scene.</summary>
        static void Load(string sceneName)
        {
            foreach (var root in Engine.objects.Where(g => g.parent == null && !g.keptOnLoad).ToList()) Engine.DestroyNow(root);
            int index = build.FindIndex(s => s.name == sceneName);
            active = new Scene { name = sceneName, buildIndex = index };
            Engine.loading = true;
            try { build[index].setUp(); }
            finally { Engine.loading = false; }
            foreach (var root in Engine.objects.Where(g => g.parent == null && g.activeInHierarchy).ToList()) Engine.AwakeTree(root);
        }
    }
}
