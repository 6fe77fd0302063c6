// Stand-in for Unity's serializer where the scripts feel it: Instantiate's deep copy, the empty values
// a loaded scene or asset gets, and the blank widgets a wired scene holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>The parameterless constructor where there is one, else an uninitialised object.</summary>
        public static object Create(Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }

        /// <summary>Unity's rule: public or [SerializeField]; not static, const, readonly or [NonSerialized].</summary>
        public static bool IsSerialized(FieldInfo f)
            => !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
               && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
               && !f.Name.Contains("k__BackingField");

        /// <summary>
        /// Auto-property backing fields are left out, so a [field: SerializeField] property is not
        /// copied or filled, though Unity serializes it.
        /// </summary>
        public static FieldInfo[] SerializedFields(Type type)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out var fields)) return fields;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                    list.AddRange(t.GetFields(Flags).Where(IsSerialized));
                return s_Fields[type] = list.ToArray();
            }
        }

        public static bool IsStubType(Type t) => t.Assembly == typeof(Object).Assembly;
        public static bool IsUnityValueType(Type t) => t.IsValueType && IsStubType(t);
        static bool IsSerializableClass(Type t)
            => t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false)
               && !typeof(Delegate).IsAssignableFrom(t);
        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        // ---- Instantiate ------------------------------------------------------------------------

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so) return CloneAsset(so);
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, worldSpace);
            else if (!worldSpace) { }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            Unmark(copy);
            EngineLoop.WakeTree(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.m_IsAsset = true; // asleep until the whole copy is made
            go.m_ActiveSelf = source.m_ActiveSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            Transform st = source.transform, ct = go.transform;
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            if (st is RectTransform sr && ct is RectTransform cr)
            { cr.sizeDelta = sr.sizeDelta; cr.anchorMin = sr.anchorMin; cr.anchorMax = sr.anchorMax; cr.pivot = sr.pivot; cr.offsetMin = sr.offsetMin; cr.offsetMax = sr.offsetMax; }
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Create(c.GetType());
                go.Attach(nc);
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                map[c] = nc;
            }
            foreach (Component nc in go.m_Components) if (nc is MonoBehaviour mb) EngineLoop.ComponentAdded(mb);
            foreach (Transform child in st.m_Children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.m_Parent = ct;
                ct.m_Children.Add(cc.transform);
            }
            return go;
        }

        static void Unmark(GameObject go)
        {
            go.m_IsAsset = false; go.m_DontDestroy = false;
            foreach (Transform c in go.transform.m_Children) Unmark(c.gameObject);
        }

        static ScriptableObject CloneAsset(ScriptableObject so)
        {
            var copy = (ScriptableObject)Create(so.GetType());
            CopyFields(so, copy, new Dictionary<Object, Object>());
            copy.name = so.name + "(Clone)";
            Messages.Call(copy, "Awake", null);
            Messages.Call(copy, "OnEnable", null);
            return copy;
        }

        /// <summary>Copies the serialized fields of a component or asset; references inside the copied hierarchy go to the copies.</summary>
        public static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                // A null string, list, array or [Serializable] class stays null in the copy;
                // Unity's deserializer gives the copy empty values there, as FillNulls does.
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _: return value;
            }
            Type t = value.GetType();
            // Past ten levels the original is shared with the copy; Unity stops serializing at a
            // depth limit of ten instead.
            if (t.IsPrimitive || t.IsEnum || depth > 10) return value;
            if (t.IsArray)
            {
                var src = (Array)value;
                var arr = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) arr.SetValue(CopyValue(src.GetValue(i), map, depth + 1), i);
                return arr;
            }
            if (IsList(t))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) list.Add(CopyValue(item, map, depth + 1));
                return list;
            }
            if (IsSerializableClass(t) || (t.IsValueType && !t.IsPrimitive))
            {
                // A class value is rebuilt as its runtime type, so a subclass stays one; Unity
                // without [SerializeReference] rebuilds the field's declared type.
                object copy = t.IsValueType ? value : Create(t);
                foreach (FieldInfo f in SerializedFields(t)) f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                return copy;
            }
            // Other values, such as instances of classes without [Serializable], are shared by
            // reference; Unity does not serialize those fields, so its clone keeps whatever its
            // constructor sets.
            return value;
        }

        // ---- What a saved scene or asset holds ----------------------------------------------------

        /// <summary>A null serialized string, List, array or [Serializable] class gets an empty value, as Unity's deserializer gives it.</summary>
        public static void FillNulls(object target) => FillNulls(target, 0);
        static void FillNulls(object target, int depth)
        {
            // Goes no deeper than seven levels; Unity's serialization depth limit is ten.
            if (depth > 7) return;
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                Type t = f.FieldType;
                object v = f.GetValue(target);
                if (v == null)
                {
                    if (t == typeof(string)) f.SetValue(target, "");
                    else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                    else if (IsList(t)) f.SetValue(target, Activator.CreateInstance(t));
                    else if (IsSerializableClass(t) && !t.IsAbstract && !t.IsInterface && depth < 7)
                    {
                        object inner = Create(t);
                        f.SetValue(target, inner);
                        FillNulls(inner, depth + 1);
                    }
                }
                else if (IsSerializableClass(t)) FillNulls(v, depth + 1);
                else if (v is IList list)
                    foreach (object item in list) if (item != null && IsSerializableClass(item.GetType())) FillNulls(item, depth + 1);
            }
        }

        /// <summary>Each null serialized field whose type is GameObject or an engine/UI component gets a blank child named after the field.</summary>
        public static void FillWidgets(Component owner)
        {
            foreach (FieldInfo f in SerializedFields(owner.GetType()))
            {
                Type t = f.FieldType;
                if (f.GetValue(owner) is Object o && o != null) continue;
                if (t != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(t) && IsStubType(t))) continue;
                if (t.IsAbstract || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour))
                    continue;
                var child = new GameObject(f.Name);
                child.transform.SetParent(owner.transform, false);
                if (t == typeof(GameObject)) f.SetValue(owner, child);
                else if (typeof(Transform).IsAssignableFrom(t)) f.SetValue(owner, child.transform);
                else f.SetValue(owner, child.AddComponent(t));
            }
        }
    }
}
