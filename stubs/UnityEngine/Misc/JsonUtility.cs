// Stand-in for UnityEngine.JsonUtility: Unity's serialization rules on top of Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        /// <summary>
        /// ReferenceLoopHandling.Ignore makes ToJson drop a field that points back to an object
        /// still being written, and nothing limits nesting on write; Unity's serializer instead
        /// follows such fields down to its ten-level depth limit.
        /// </summary>
        static readonly JsonSerializer s_Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        });

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var sw = new StringWriter(CultureInfo.InvariantCulture);
            using (var w = new JsonTextWriter(sw) { Formatting = prettyPrint ? Formatting.Indented : Formatting.None, Indentation = 4 })
                s_Serializer.Serialize(w, obj);
            return sw.ToString();
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            // Unity refuses to make new MonoBehaviour or ScriptableObject instances from JSON, but
            // Create makes any type. A type without a parameterless constructor is made
            // uninitialized, so neither a constructor nor a field initializer runs.
            object obj = Create(type);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            if (string.IsNullOrWhiteSpace(json)) return;
            using (var r = new JsonTextReader(new StringReader(json)))
                s_Serializer.Populate(r, objectToOverwrite);
            Filled(objectToOverwrite, objectToOverwrite.GetType(), 0);
        }

        // Unity's rule: instance fields that are public or [SerializeField], not readonly/const/[NonSerialized],
        // of a type Unity serializes; base class fields first. UnityEngine.Object references are left out.
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            var chain = new Stack<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType) chain.Push(t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Cloner.IsSerialized(f) && IsSerializableType(f.FieldType, true))
                        yield return f;
        }

        static bool IsSerializableType(Type t, bool allowCollection)
        {
            if ((t.IsPrimitive && t != typeof(IntPtr) && t != typeof(UIntPtr)) || t == typeof(string) || t.IsEnum) return true;
            if (typeof(Object).IsAssignableFrom(t)) return false;
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return allowCollection && IsSerializableType(t.GetGenericArguments()[0], false);
            if (t.IsAbstract || t.IsInterface || t.ContainsGenericParameters || typeof(Delegate).IsAssignableFrom(t)
                || typeof(IEnumerable).IsAssignableFrom(t) || (t.Namespace ?? "").StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        static object Create(Type t) =>
            t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

        // As Unity's reader leaves it: null strings become "", null lists/arrays/[Serializable] objects become empty ones.
        static object Filled(object v, Type t, int depth)
        {
            if (t == typeof(string)) return v ?? "";
            if (t.IsPrimitive || t.IsEnum || depth > MaxDepth) return v;
            if (v == null) v = t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Create(t);
            if (v is IList list)
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                for (int i = 0; i < list.Count; i++) list[i] = Filled(list[i], et, depth + 1);
            }
            else
                foreach (FieldInfo f in SerializedFields(t)) f.SetValue(v, Filled(f.GetValue(v), f.FieldType, depth + 1));
            return v;
        }
    }

    // Newtonsoft contracts that see only the fields Unity serializes (no properties, no dictionaries);
    // null strings, lists and arrays are written empty, as Unity writes them.
    public class UnityContractResolver : DefaultContractResolver
    {
        public UnityContractResolver() { IgnoreSerializableInterface = true; }

        protected override JsonObjectContract CreateObjectContract(Type objectType)
        {
            JsonObjectContract c = base.CreateObjectContract(objectType);
            if (c.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
            {
                c.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                c.DefaultCreatorNonPublic = false;
            }
            return c;
        }

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            var props = new List<JsonProperty>();
            var names = new HashSet<string>();
            foreach (FieldInfo f in JsonUtility.SerializedFields(type))
            {
                if (!names.Add(f.Name)) continue;
                JsonProperty p = CreateProperty(f, memberSerialization);
                p.PropertyName = f.Name;
                p.Readable = p.Writable = true;
                p.Ignored = false;
                // Only strings, arrays and lists are written empty when null. A null field of a
                // [Serializable] class type is written as JSON null, whereas Unity writes an
                // instance with default field values.
                if (f.FieldType == typeof(string) || f.FieldType.IsArray
                    || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                    p.ValueProvider = new EmptyForNull(p.ValueProvider, f.FieldType);
                props.Add(p);
            }
            return props;
        }

        sealed class EmptyForNull : IValueProvider
        {
            readonly IValueProvider m_Inner;
            readonly Type m_Type;
            public EmptyForNull(IValueProvider inner, Type type) { m_Inner = inner; m_Type = type; }
            public object GetValue(object target) => m_Inner.GetValue(target)
                ?? (m_Type == typeof(string) ? "" : m_Type.IsArray ? Array.CreateInstance(m_Type.GetElementType(), 0) : Activator.CreateInstance(m_Type));
            public void SetValue(object target, object value) => m_Inner.SetValue(target, value);
        }
    }
}
