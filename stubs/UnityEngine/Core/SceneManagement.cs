// Stand-in for UnityEngine.SceneManagement: scenes are built by builders that the host registers by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded => name != null && SceneManager.s_Loaded.Contains(name);
        public int buildIndex => SceneManager.s_Order.IndexOf(name);
        public string path => name == null ? null : "Assets/Scenes/" + name + ".unity";
    }

    public static class SceneManager
    {
        /// <summary>One builder per scene name; the host registers them.</summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static readonly List<string> s_Order = new List<string>();
        internal static readonly HashSet<string> s_Loaded = new HashSet<string>();
        static string s_Active;
        static readonly List<(string name, AsyncOperation op)> s_Pending = new List<(string, AsyncOperation)>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void Register(string name, Action builder)
        {
            Builders[name] = builder;
            if (!s_Order.Contains(name)) s_Order.Add(name);
        }

        public static Scene GetActiveScene() => new Scene { name = s_Active };
        public static Scene GetSceneByName(string name) => new Scene { name = name };

        /// <summary>Loads at the end of the frame, as Unity does.</summary>
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        /// <summary>
        /// The mode is dropped and every load replaces the scene as Single, unlike Unity, where
        /// Additive keeps the loaded scenes; sceneLoaded likewise always reports Single.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName);
        public static void LoadScene(int buildIndex) => LoadScene(s_Order[buildIndex]);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            s_Pending.Add((sceneName, op));
            return op;
        }

        internal static void LoadPending()
        {
            while (s_Pending.Count > 0)
            {
                var (name, op) = s_Pending[0];
                s_Pending.RemoveAt(0);
                LoadNow(name);
                op.Complete();
            }
        }

        /// <summary>Destroys what is not kept, builds the scene, then wakes it; Start runs on the next frame.</summary>
        public static void LoadNow(string name)
        {
            EngineLoop.UnloadScene();
            s_Loaded.Clear();
            s_Active = name;
            if (Builders.TryGetValue(name, out Action build)) EngineLoop.Build(build);
            else Debug.LogError($"Scene '{name}' couldn't be loaded because it has no builder");
            s_Loaded.Add(name);
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset() { s_Pending.Clear(); s_Loaded.Clear(); s_Active = null; }
    }
}
