// Stand-in for UnityEngine's Animator, RuntimeAnimatorController, AnimationClip and AnimationEvent: parameters kept, clips timed, events sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    [Serializable]
    public class AnimationEvent
    {
        public float time;
        public string functionName = "";
        public string stringParameter = "";
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
    }

    public class AnimationClip : Object
    {
        // No curves here, so the length (seconds) is a serialized value.
        [SerializeField] private float m_Length = 1f;
        [SerializeField] private bool m_Loop;
        [SerializeField] private List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public float length { get => m_Length; set => m_Length = value; }
        public bool isLooping { get => m_Loop; set => m_Loop = value; }
        /// <summary>Sorted by time; a copy, as in Unity.</summary>
        public AnimationEvent[] events
        {
            get => m_Events.OrderBy(e => e.time).ToArray();
            set => m_Events = new List<AnimationEvent>(value ?? new AnimationEvent[0]);
        }
    }

    /// <summary>The states are the clips, named by the clips' names; the first clip is the default state.</summary>
    public class RuntimeAnimatorController : Object
    {
        [SerializeField] private AnimationClip[] m_AnimationClips = new AnimationClip[0];
        internal AnimationClip Find(string name) => m_AnimationClips.FirstOrDefault(c => c != null && c.name == name);
        internal AnimationClip Default => m_AnimationClips.FirstOrDefault(c => c != null);
    }

    /// <summary>
    /// On enable it plays its controller's default clip, and Play(state)/SetTrigger(name) play the clip of that name;
    /// a playing clip's events are sent once the scaled (or unscaled, by updateMode) time passes theirs.
    /// Disabling resets parameters and state unless keepAnimatorStateOnDisable.
    /// </summary>
    public class Animator : Behaviour
    {
        [SerializeField] private RuntimeAnimatorController m_Controller;
        [SerializeField] private float m_Speed = 1f;
        [SerializeField] private AnimatorUpdateMode m_UpdateMode = AnimatorUpdateMode.Normal;
        [SerializeField] private bool m_KeepAnimatorStateOnDisable;

        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        private readonly HashSet<string> m_Triggers = new HashSet<string>();

        private AnimationClip m_Clip;
        private AnimationEvent[] m_Events = new AnimationEvent[0];
        private int m_NextEvent;
        private float m_Time;
        private int m_Generation; // changes whenever a clip (re)starts, so a running event loop can tell

        // Animators whose clip is running; ticked once a frame after Update.
        private static readonly List<Animator> s_Running = new List<Animator>();

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set { m_Controller = value; if (isActiveAndEnabled) StartClip(m_Controller?.Default); }
        }
        public float speed { get => m_Speed; set => m_Speed = value; }
        public AnimatorUpdateMode updateMode { get => m_UpdateMode; set => m_UpdateMode = value; }
        public bool keepAnimatorStateOnDisable { get => m_KeepAnimatorStateOnDisable; set => m_KeepAnimatorStateOnDisable = value; }

        public void SetBool(string name, bool value) => m_Bools[name] = value;
        public void SetFloat(string name, float value) => m_Floats[name] = value;
        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float v) ? v : 0f;

        /// <summary>A trigger naming one of the controller's clips plays it at once (and is used up); any other stays set.</summary>
        public void SetTrigger(string name)
        {
            AnimationClip clip = m_Controller?.Find(name);
            if (clip != null) StartClip(clip); else m_Triggers.Add(name);
        }

        /// <summary>Plays the state from its start; its clip is the controller's clip of that name, if any.</summary>
        public void Play(string stateName) => StartClip(m_Controller?.Find(stateName));

        private void OnEnable()
        {
            if (m_KeepAnimatorStateOnDisable && m_Clip != null) Run();
            else StartClip(m_Controller?.Default);
        }

        private void OnDisable()
        {
            s_Running.Remove(this);
            if (m_KeepAnimatorStateOnDisable) return;
            m_Bools.Clear(); m_Floats.Clear(); m_Triggers.Clear();
            m_Clip = null; m_Events = new AnimationEvent[0];
        }

        void StartClip(AnimationClip clip)
        {
            m_Generation++;
            m_Clip = clip;
            m_Events = clip != null ? clip.events : new AnimationEvent[0];
            m_NextEvent = 0; m_Time = 0f;
            if (clip != null && isActiveAndEnabled) Run(); else s_Running.Remove(this);
        }

        void Run()
        {
            if (!s_Running.Contains(this)) s_Running.Add(this);
            EngineLoop.AfterUpdate -= TickAll;
            EngineLoop.AfterUpdate += TickAll;
        }

        static void TickAll()
        {
            foreach (Animator a in s_Running.ToArray())
            {
                if (a == null || !a.isActiveAndEnabled || a.m_Clip == null) { s_Running.Remove(a); continue; }
                float dt = a.m_UpdateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
                a.m_Time = Mathf.Max(0f, a.m_Time + dt * a.m_Speed);
                a.FireDueEvents();
            }
        }

        // Sends every event whose time has passed; at the clip's end it loops or stops (holding the last frame).
        void FireDueEvents()
        {
            int generation = m_Generation;
            float length = m_Clip.length;
            while (true)
            {
                while (m_NextEvent < m_Events.Length && m_Events[m_NextEvent].time <= Mathf.Min(m_Time, length))
                {
                    Send(m_Events[m_NextEvent++]);
                    if (generation != m_Generation || this == null || !isActiveAndEnabled) return;
                }
                if (m_Time < length) return;
                if (!m_Clip.isLooping || length <= 0f) { m_Time = length; s_Running.Remove(this); return; }
                m_Time -= length;
                m_NextEvent = 0;
            }
        }

        // Calls the event's method on every script of this GameObject that has it, with the parameter its signature asks for.
        void Send(AnimationEvent e)
        {
            bool received = false;
            foreach (MonoBehaviour target in gameObject.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = Messages.Find(target.GetType(), e.functionName);
                if (m == null) continue;
                received = true;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    Type t = ps[0].ParameterType;
                    object arg = t == typeof(float) ? e.floatParameter : t == typeof(int) ? e.intParameter : t == typeof(string) ? e.stringParameter
                        : t == typeof(AnimationEvent) ? e : t.IsInstanceOfType(e.objectReferenceParameter) ? e.objectReferenceParameter : (object)null;
                    args = new[] { arg ?? (t.IsValueType ? Activator.CreateInstance(t) : null) };
                }
                try { m.Invoke(target, args); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            }
            if (!received) Debug.LogError($"'{e.functionName}' AnimationEvent has no receiver on '{name}'! Are you missing a component?");
        }
    }
}
