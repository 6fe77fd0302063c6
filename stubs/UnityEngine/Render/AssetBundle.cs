// Stand-in for UnityEngine.AssetBundle: a bundle file is JSON naming its assets, made by the host's AssetBundle.AssetFactory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>A bundle file is {"assets": ["name", ...]}; each asset comes from AssetFactory(name, requested type).</summary>
    public class AssetBundle : Object
    {
        /// <summary>Set by the host: the asset of that name as the requested type (a fresh object), or null.</summary>
        public static Func<string, Type, Object> AssetFactory;

        private static readonly HashSet<string> s_OpenPaths = new HashSet<string>();
        private string m_Path;
        private string[] m_AssetNames;
        private readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

        /// <summary>Null (with an error) when the file is missing, unreadable, or already loaded.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            string full = Path.GetFullPath(path);
            if (s_OpenPaths.Contains(full))
            {
                Debug.LogError($"The AssetBundle '{path}' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            string[] names;
            try { names = JObject.Parse(File.ReadAllText(full))["assets"].ToObject<string[]>(); }
            catch (Exception) { names = null; }
            if (names == null)
            {
                Debug.LogError($"Unable to read header from archive file: {path}");
                return null;
            }
            s_OpenPaths.Add(full);
            return new AssetBundle { m_Path = full, m_AssetNames = names, name = Path.GetFileName(full) };
        }

        /// <summary>Every asset of the bundle that comes as T; loading twice gives the same objects.</summary>
        public T[] LoadAllAssets<T>() where T : Object
        {
            var result = new List<T>();
            foreach (string assetName in m_AssetNames)
            {
                if (!m_Loaded.TryGetValue(assetName, out Object asset) || asset == null)
                {
                    if (AssetFactory == null) { Debug.LogError("AssetBundle.AssetFactory is not set."); break; }
                    asset = AssetFactory(assetName, typeof(T));
                    if (asset != null) m_Loaded[assetName] = asset;
                }
                if (asset is T t) result.Add(t);
            }
            return result.ToArray();
        }

        /// <summary>Closes the bundle; with true the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object asset in m_Loaded.Values) DestroyImmediate(asset);
            m_Loaded.Clear();
            s_OpenPaths.Remove(m_Path);
            DestroyImmediate(this);
        }
    }
}
