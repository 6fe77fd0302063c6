// The host's asset database: ScriptableObject assets from their data files (Assets/Data, one JSON file an
// asset, its fields by Unity's names, other assets and prefabs referenced by name), prefabs from the host's
// builders, and blank placeholders for the art, sound and video that the project does not ship.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class AssetStore
{
    /// <summary>
    /// Loaded objects are keyed "prefab:NAME" or "asset:NAME", so a prefab and a data asset may
    /// share a name without meeting.
    /// </summary>
    static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
    static readonly Dictionary<string, Func<GameObject>> s_Prefabs = new Dictionary<string, Func<GameObject>>();
    /// <summary>
    /// File paths by asset name. They are scanned once, on the first data load, and again after
    /// Clear; null means not yet scanned.
    /// </summary>
    static Dictionary<string, string> s_Files;

    public static string DataFolder => Path.Combine(Application.dataPath, "Data");

    public static void RegisterPrefab(string name, Func<GameObject> build) => s_Prefabs[name] = build;

    /// <summary>Forgets what was loaded, so assets come fresh from their files (a new engine, a test).</summary>
    public static void Clear() { s_Loaded.Clear(); s_Files = null; }

    public static T Get<T>(string name) where T : Object => (T)Get(name, typeof(T));

    public static Object Get(string name, Type type)
    {
        if (string.IsNullOrEmpty(name)) return null;
        // A component is asked of a prefab. The prefab's GameObject is built and cached once, and
        // the component is taken from it below.
        bool wantsPrefab = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
        string key = (wantsPrefab ? "prefab:" : "asset:") + name;
        // Unity's == treats a destroyed object as null, so a cached object that was destroyed is
        // built or loaded again.
        if (!s_Loaded.TryGetValue(key, out Object obj) || obj == null)
        {
            obj = wantsPrefab ? BuildPrefab(name) : LoadAsset(name, type);
            if (obj == null) { Debug.LogError($"Asset '{name}' ({type.Name}) not found"); return null; }
            s_Loaded[key] = obj;
        }
        // A component type the prefab lacks gives null here, with no error logged.
        if (obj is GameObject go && type != typeof(GameObject)) return go.GetComponent(type);
        return obj;
    }

    static GameObject BuildPrefab(string name)
    {
        if (!s_Prefabs.TryGetValue(name, out var build)) return null;
        GameObject go = EngineLoop.BuildAsset(build);
        go.name = name;
        return go;
    }

    static Object LoadAsset(string name, Type type)
    {
        if (s_Files == null)
        {
            s_Files = new Dictionary<string, string>();
            // Files are found in every subfolder. If two files share a name, only the one found
            // later is kept.
            if (Directory.Exists(DataFolder))
                foreach (string f in Directory.GetFiles(DataFolder, "*.asset", SearchOption.AllDirectories))
                    s_Files[Path.GetFileNameWithoutExtension(f)] = f;
        }
        if (s_Files.TryGetValue(name, out string path)) return LoadFile(name, path);
        // A name with no data file gets a blank object, which Get caches like any other.
        return Placeholder(name, type);
    }

    static Object LoadFile(string name, string path)
    {
        JObject data = JObject.Parse(File.ReadAllText(path));
        Type type = FindType((string)data["$type"]);
        var asset = (Object)Cloner.Create(type);
        asset.name = name;
        // The asset is cached before its fields are read. Data that refers back to it, directly or
        // through a cycle, then gets this same instance instead of loading it again without end.
        s_Loaded["asset:" + name] = asset;
        Populate(asset, data);
        // Awake and OnEnable run only after every field is set, as Unity calls them after
        // deserializing an asset.
        Cloner.FillNulls(asset);
        EngineLoop.Send(asset, "Awake");
        EngineLoop.Send(asset, "OnEnable");
        return asset;
    }

    /// <summary>Art, sound and video the project does not ship: a blank object of that kind with that name.</summary>
    static Object Placeholder(string name, Type type)
    {
        // Abstract types, Object itself and non-Unity types cannot be made blank. They come back
        // null, and Get logs them as not found.
        Object obj;
        if (type == typeof(Sprite))
        {
            Texture2D tex = LoadTexture(name);
            // The sprite covers the whole 2 by 2 texture, with its pivot at the centre.
            obj = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
        else if (type == typeof(Texture2D) || type == typeof(Texture)) obj = LoadTexture(name);
        else if (type.IsAbstract || type == typeof(Object) || !typeof(Object).IsAssignableFrom(type)) return null;
        else obj = (Object)Cloner.Create(type);
        obj.name = name;
        return obj;
    }

    static Texture2D LoadTexture(string name) => new Texture2D(2, 2) { name = name };

    public static Type FindType(string name)
    {
        foreach (var asm in new[] { typeof(TG_SceneNames).Assembly, typeof(Object).Assembly })
        {
            // An exact full name is tried first, then the first type with that short name. The
            // game's assembly is searched before UnityEngine's.
            Type t = asm.GetType(name) ?? asm.GetTypes().FirstOrDefault(x => x.Name == name);
            if (t != null) return t;
        }
        throw new InvalidOperationException("Unknown asset type " + name);
    }

    /// <summary>Sets the serialized fields named in the data; references are names of assets or prefabs.</summary>
    public static void Populate(object target, JObject data)
    {
        foreach (var f in Cloner.SerializedFields(target.GetType()))
            if (data.TryGetValue(f.Name, out JToken token)) f.SetValue(target, Convert(token, f.FieldType));
    }

    static object Convert(JToken token, Type type)
    {
        if (token.Type == JTokenType.Null) return null;
        // A reference field holds the other asset's or prefab's name. It is loaded through Get,
        // which may load further files in turn.
        if (typeof(Object).IsAssignableFrom(type)) return Get((string)token, type);
        if (type.IsArray)
        {
            // Convert returns objects, so the items are copied into an array of the field's
            // element type.
            var items = ((JArray)token).Select(t => Convert(t, type.GetElementType())).ToArray();
            var arr = Array.CreateInstance(type.GetElementType(), items.Length);
            for (int i = 0; i < items.Length; i++) arr.SetValue(items[i], i);
            return arr;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            var list = (System.Collections.IList)Activator.CreateInstance(type);
            foreach (JToken t in (JArray)token) list.Add(Convert(t, type.GetGenericArguments()[0]));
            return list;
        }
        // A nested serializable object, where "$type" picks a subclass of the field's type. Unity
        // value types such as vectors go to ToObject instead.
        if (token is JObject obj && !Cloner.IsUnityValueType(type))
        {
            Type actual = obj["$type"] != null ? FindType((string)obj["$type"]) : type;
            object value = Cloner.Create(actual);
            Populate(value, obj);
            return value;
        }
        return token.ToObject(type);
    }
}
