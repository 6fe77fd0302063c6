// Stand-in for Unity's coroutine scheduler, yield instructions, Invoke and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Until;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; m_Until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < m_Until;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; protected internal set; }
        /// <summary>
        /// Progress is only ever 0 or 1 here, unlike Unity, whose operations report partial
        /// progress while they run.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        /// <summary>
        /// Priority is stored, but nothing here orders operations by it, unlike Unity, where it
        /// orders pending async operations.
        /// </summary>
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        protected internal void Complete() { isDone = true; completed?.Invoke(this); }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal IEnumerator m_Root;
        internal bool m_Done;
        internal object m_Wait;
        internal float m_ResumeAt;
    }

    /// <summary>The scheduler: the first step runs at once; later steps by what the routine yielded.</summary>
    internal static class Coroutines
    {
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner?.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Root = routine };
            co.m_Stack.Push(routine);
            s_Running.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the routine until it yields something to wait for.</summary>
        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Owner == null) { Finish(co); return; }
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (co.m_Done) return;
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                switch (y)
                {
                    case IEnumerator nested when !(y is CustomYieldInstruction):
                        co.m_Stack.Push(nested); continue;
                    case CustomYieldInstruction c when !c.keepWaiting: continue;
                    case Coroutine other when other.m_Done: continue;
                    case WaitForSeconds w: co.m_ResumeAt = Time.time + w.m_Seconds; break;
                }
                co.m_Wait = y;
                return;
            }
        }

        static void Finish(Coroutine co) { co.m_Done = true; s_Running.Remove(co); }

        static bool Ready(Coroutine co, string phase)
        {
            switch (co.m_Wait)
            {
                case WaitForEndOfFrame _: return phase == "end";
                case WaitForFixedUpdate _: return phase == "fixed";
                case WaitForSeconds _: return phase == "update" && Time.time >= co.m_ResumeAt;
                case CustomYieldInstruction c: return phase == "update" && !c.keepWaiting;
                case Coroutine other: return phase == "update" && other.m_Done;
                case AsyncOperation op: return phase == "update" && op.isDone;
                default: return phase == "update";
            }
        }

        /// <summary>Resumes every routine waiting for this phase ("update", "fixed" or "end").</summary>
        internal static void Resume(string phase)
        {
            foreach (Coroutine co in s_Running.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner == null || !co.m_Owner.gameObject.activeInHierarchy) { Finish(co); continue; }
                if (Ready(co, phase)) Step(co);
            }
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co) { if (co != null && co.m_Owner == owner) Finish(co); }
        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in s_Running.Where(c => c.m_Owner == owner && c.m_Root == routine).ToArray()) Finish(co);
        }
        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            // This matches on the routine's type name, so it also stops routines that were started
            // from an IEnumerator. In Unity, only routines started by method name stop this way.
            foreach (Coroutine co in s_Running.Where(c => c.m_Owner == owner && c.m_Root.GetType().Name.Contains("<" + methodName + ">")).ToArray()) Finish(co);
        }
        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Running.Where(c => ReferenceEquals(c.m_Owner, owner)).ToArray()) Finish(co);
        }
        /// <summary>Stops the routines of every behaviour on a GameObject that was deactivated or destroyed.</summary>
        internal static void StopAll(GameObject go)
        {
            foreach (Coroutine co in s_Running.Where(c => ReferenceEquals(c.m_Owner?.m_GameObject, go)).ToArray()) Finish(co);
        }
        internal static void Clear() => s_Running.Clear();
    }

    internal static class Invokes
    {
        class Entry { public MonoBehaviour Owner; public string Method; public float At; }
        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float time)
            => s_Entries.Add(new Entry { Owner = owner, Method = method, At = Time.time + time });
        internal static void Cancel(MonoBehaviour owner, string method)
            => s_Entries.RemoveAll(e => ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => s_Entries.Any(e => ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method));

        internal static void Run()
        {
            foreach (Entry e in s_Entries.ToArray())
            {
                if (e.Owner == null) { s_Entries.Remove(e); continue; }
                if (Time.time < e.At || !s_Entries.Contains(e)) continue;
                s_Entries.Remove(e);
                Messages.Call(e.Owner, e.Method, null);
            }
        }
        internal static void Clear() => s_Entries.Clear();
    }
}
