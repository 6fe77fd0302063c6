// Stand-in for UnityEngine.Application: data folders from settings, version, Quit as a flag the host reads.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public const string DefaultVersion = "1.0.0";
        static string s_DataPath;

        // Saves and settings: $TOWERGAME_DATA_PATH, else ~/.towergame (created on first use).
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("TOWERGAME_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".towergame");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // The shipped Assets/ folder: $TOWERGAME_ASSETS, else the nearest Assets/ above the program.
        public static string dataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("TOWERGAME_ASSETS");
                if (!string.IsNullOrEmpty(env)) return Path.GetFullPath(env);
                return s_DataPath ??= FindAssets();
            }
        }

        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");

        public static string version
        {
            get
            {
                string v = Environment.GetEnvironmentVariable("TOWERGAME_VERSION");
                return string.IsNullOrEmpty(v) ? DefaultVersion : v;
            }
        }

        public static int targetFrameRate { get; set; } = -1;

        // Set by Quit; the host ends its loop when it sees it (or on the quitting event).
        public static bool quitRequested { get; private set; }
        public static event Action quitting;

        public static void Quit()
        {
            if (quitRequested) return;
            quitRequested = true;
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        static string FindAssets()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string assets = Path.Combine(dir.FullName, "Assets");
                if (Directory.Exists(Path.Combine(assets, "StreamingAssets"))
                    || (Directory.Exists(assets) && Directory.Exists(Path.Combine(dir.FullName, "src"))))
                    return assets;
            }
            return Path.Combine(AppContext.BaseDirectory, "Assets");
        }
    }
}
