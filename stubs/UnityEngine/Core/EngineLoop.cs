// Stand-in for Unity's player loop: object registry, activation messages, destruction and the frame order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>Raised every frame after Update and the coroutines, before LateUpdate (tweens hook here).</summary>
        public static event Action AfterUpdate;
        /// <summary>Raised after each FixedUpdate step (physics hooks here).</summary>
        public static event Action AfterFixedUpdate;
        /// <summary>Simulated seconds a frame lasts (unscaled).</summary>
        public static float FrameSeconds = 0.02f;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float at)> s_DestroyQueue = new List<(Object, float)>();
        /// <summary>While a scene builder runs, new objects are collected here and woken after it.</summary>
        static List<GameObject> s_Building;

        /// <summary>Every live GameObject in the scenes (prefabs and other assets are not).</summary>
        public static IEnumerable<GameObject> LiveObjects => s_Objects.Where(g => !g.m_Destroyed && !g.m_IsAsset).ToArray();

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
            s_Building?.Add(go);
        }

        /// <summary>Marks a GameObject and its children as an asset (a prefab): kept out of the loop and the searches.</summary>
        public static void MarkAsAsset(GameObject go)
        {
            go.m_IsAsset = true;
            go.m_DontDestroy = true;
            foreach (Transform c in go.transform) MarkAsAsset(c.gameObject);
        }
        internal static bool IsAsset(GameObject go) => go.m_IsAsset;

        static bool Sleeping(GameObject go) => go.m_IsAsset || (s_Building != null && s_Building.Contains(go));

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
            if (!Sleeping(c.gameObject) && c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.m_Destroyed) return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                if (c is MonoBehaviour) Messages.Call(c, "Awake", null);
            }
            if (c is Behaviour b && b.m_Enabled && !c.m_Destroyed && c.gameObject.activeInHierarchy) Messages.Call(c, "OnEnable", null);
        }

        /// <summary>Awake/OnEnable for every component of a hierarchy that is now active, parents first.</summary>
        internal static void WakeTree(GameObject go)
        {
            if (Sleeping(go) || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray()) if (go.activeInHierarchy) Wake(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) WakeTree(child.gameObject);
        }

        static void SleepTree(GameObject go)
        {
            if (!go.m_ActiveSelf) return;
            foreach (Transform child in go.transform.m_Children.ToArray()) SleepTree(child.gameObject);
            foreach (Component c in go.m_Components.ToArray())
                if (c is Behaviour b && b.m_Enabled && c.m_Awoken) Messages.Call(c, "OnDisable", null);
            Coroutines.StopAll(go);
        }

        internal static void ActiveChanged(GameObject go, bool before)
        {
            if (Sleeping(go)) return;
            bool now = go.activeInHierarchy;
            if (before == now) return;
            if (now) WakeTree(go);
            else
            {
                go.m_ActiveSelf = true; SleepTree(go); go.m_ActiveSelf = false;
            }
        }

        internal static void ParentChanged(GameObject go, bool before)
        {
            if (Sleeping(go)) return;
            bool now = go.activeInHierarchy;
            if (before == now) return;
            if (now) WakeTree(go); else SleepTree(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.m_Awoken || b.m_Destroyed || !b.gameObject.activeInHierarchy) return;
            Messages.Call(b, b.m_Enabled ? "OnEnable" : "OnDisable", null);
        }

        internal static void ScheduleDestroy(Object obj, float t) => s_DestroyQueue.Add((obj, Time.time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                    if (go.activeInHierarchy && !go.m_IsAsset)
                        foreach (Component c in go.m_Components) if (c is Behaviour gb && gb.m_Enabled && c.m_Awoken) Messages.Call(c, "OnDisable", null);
                    foreach (Component c in go.m_Components.ToArray())
                    {
                        if (c.m_Awoken && c is MonoBehaviour) Messages.Call(c, "OnDestroy", null);
                        c.m_Destroyed = true;
                    }
                    Coroutines.StopAll(go);
                    go.transform.m_Parent?.m_Children.Remove(go.transform);
                    go.m_Destroyed = true;
                    s_Objects.Remove(go);
                    break;
                case Transform t:
                    DestroyNow(t.gameObject);
                    break;
                case Component c:
                    if (c is Behaviour b && b.m_Enabled && c.m_Awoken && c.gameObject.activeInHierarchy) Messages.Call(c, "OnDisable", null);
                    if (c.m_Awoken && c is MonoBehaviour mb) { Messages.Call(c, "OnDestroy", null); Coroutines.StopAll(mb); }
                    c.m_Destroyed = true;
                    c.gameObject.m_Components.Remove(c);
                    break;
                default:
                    Messages.Call(obj, "OnDisable", null);
                    Messages.Call(obj, "OnDestroy", null);
                    obj.m_Destroyed = true;
                    break;
            }
        }

        // ---- Scene building -------------------------------------------------------------------

        /// <summary>Runs a builder with waking held back, then fills what a saved scene would hold and wakes it in build order.</summary>
        internal static void Build(Action builder)
        {
            List<GameObject> built = BuildAsleep(() => { builder(); return null; });
            foreach (GameObject go in built) if (!go.m_Destroyed && !go.m_IsAsset && go.activeInHierarchy) foreach (Component c in go.m_Components.ToArray()) Wake(c);
        }

        /// <summary>Builds a prefab: asleep, filled as a saved prefab holds it, then kept as an asset.</summary>
        public static GameObject BuildAsset(Func<GameObject> builder)
        {
            GameObject root = null;
            BuildAsleep(() => root = builder());
            return root;
        }

        static List<GameObject> BuildAsleep(Func<GameObject> builder)
        {
            List<GameObject> saved = s_Building, built = new List<GameObject>();
            s_Building = built;
            try
            {
                GameObject root = builder();
                for (int i = 0; i < built.Count; i++)
                    foreach (Component c in built[i].m_Components.ToArray())
                        if (c is MonoBehaviour && !Cloner.IsStubType(c.GetType())) { Cloner.FillWidgets(c); Cloner.FillNulls(c); }
                if (root != null) MarkAsAsset(root);
            }
            finally { s_Building = saved; }
            saved?.AddRange(built);
            return built;
        }

        /// <summary>Delivers a Unity message (Awake, OnEnable...) to a component or asset, if it has that method.</summary>
        public static bool Send(object target, string message, object arg = null) => Messages.Call(target, message, arg);

        internal static void UnloadScene()
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroy) DestroyNow(go);
        }

        // ---- The frame ------------------------------------------------------------------------

        static IEnumerable<MonoBehaviour> Live()
        {
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            return s_Behaviours.Where(b => !b.gameObject.m_IsAsset).ToArray();
        }
        static bool Runs(MonoBehaviour b) => !b.m_Destroyed && b.m_Enabled && b.m_Awoken && b.gameObject.activeInHierarchy;

        static void CallAll(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.m_Started && Runs(b)) Messages.Call(b, message, null);
        }

        /// <summary>One frame: Start, FixedUpdate steps, Update, coroutines, tweens, LateUpdate, end of frame, destruction, scene loads.</summary>
        public static void Frame()
        {
            // Every frame lasts exactly FrameSeconds, unlike Unity, where deltaTime follows
            // measured wall-clock time.
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameSeconds;
            Time.unscaledTime += FrameSeconds;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour b in Live())
                if (!b.m_Started && Runs(b)) { b.m_Started = true; Messages.Call(b, "Start", null); }

            // Fixed steps catch up to Time.time with no cap, unlike Unity, where
            // Time.maximumDeltaTime limits how far one frame may advance. For example, with
            // timeScale 100 a 0.02-second frame runs 100 fixed steps of 0.02 seconds each.
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixedTimeStep = true;
                CallAll("FixedUpdate");
                AfterFixedUpdate?.Invoke();
                Time.inFixedTimeStep = false;
                Coroutines.Resume("fixed");
            }

            CallAll("Update");
            Coroutines.Resume("update");
            Invokes.Run();
            AfterUpdate?.Invoke();
            CallAll("LateUpdate");
            Coroutines.Resume("end");
            Input.EndFrame();

            foreach (var entry in s_DestroyQueue.ToArray())
                if (entry.at <= Time.time) { s_DestroyQueue.Remove(entry); DestroyNow(entry.obj); }

            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Runs frames until the given simulated (unscaled) seconds have passed.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameSeconds));
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Forgets every object, routine and scene: a fresh engine (the tests start from here).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray()) DestroyNow(go);
            s_Objects.Clear(); s_Behaviours.Clear(); s_DestroyQueue.Clear();
            Coroutines.Clear(); Invokes.Clear();
            DG.Tweening.DOTween.KillAll();
            SceneManagement.SceneManager.Reset();
            Time.timeScale = 1f;
        }
    }
}
