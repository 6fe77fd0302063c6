// Stand-in for DOTween's Tween, Tweener and Sequence classes and its frame driver (DG.Tweening).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    // Time model: after `delay`, `elapsed` runs from 0 to duration * loops; a nested tween is driven by its
    // sequence instead of the frame loop, at its place (seqStart) on the sequence's timeline.
    public abstract class Tween
    {
        public object id;
        public string stringId;
        public object target;
        public float timeScale = 1f;

        internal float duration, delay, delayElapsed, elapsed, seqStart;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true, isRelative, independentUpdate;
        internal bool active = true, playing = true, started, complete;
        /// <summary>
        /// Only update and complete callbacks exist in this stub, while DOTween also has start,
        /// play, pause, rewind, step-complete and kill callbacks.
        /// </summary>
        internal TweenCallback onUpdate, onComplete;
        internal Sequence parent;

        /// <summary>
        /// Every tween is a new object in this stub, while DOTween can reuse killed tweens from a
        /// pool when recycling is turned on.
        /// </summary>
        internal Tween() { TweenManager.Add(this); }

        internal float FullDuration => loops < 0 && duration > 0 ? float.PositiveInfinity : duration * Math.Max(loops, 1);
        internal bool TargetGone => target is UnityEngine.Object o && o == null;

        internal virtual void Startup() { }
        internal abstract void ApplyAt(float pos, int loop);
        internal virtual void ApplyRewind() { }

        // One frame for a tween on the frame loop.
        internal void Step(float dt)
        {
            if (TargetGone) { DoKill(); return; }
            dt *= timeScale;
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
                delayElapsed = delay;
            }
            Render(elapsed + dt);
        }

        // Moves to time t (past the delay, across loops), applies the value and fires the callbacks.
        internal void Render(float t)
        {
            if (!active || complete) return;
            if (TargetGone) { if (parent == null) DoKill(); else complete = true; return; }
            if (!started) { started = true; Startup(); }
            float total = FullDuration;
            int loop; float pos;
            if (t >= total - 1e-5f) { t = total; loop = Math.Max(loops, 1) - 1; pos = duration; }
            else { loop = (int)(t / duration); pos = t - loop * duration; }
            elapsed = t;
            ApplyAt(pos, loop);
            if (!active) return;
            Fire(onUpdate);
            if (t >= total - 1e-5f && active)
            {
                complete = true;
                playing = false;
                Fire(onComplete);
                if (autoKill && parent == null) DoKill();
            }
        }

        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { Debug.LogError("DOTween: error inside a tween callback: " + e); }
        }

        internal void Rewind()
        {
            if (started && !TargetGone) ApplyRewind();
            elapsed = delayElapsed = 0f;
            complete = false;
        }

        internal void Restart()
        {
            if (!active) return;
            Rewind();
            playing = true;
        }

        internal void DoComplete()
        {
            if (!active || parent != null || FullDuration == float.PositiveInfinity) return;
            delayElapsed = delay;
            Render(FullDuration);
        }

        internal virtual void DoKill()
        {
            active = false;
            playing = false;
        }
    }

    public abstract class Tweener : Tween
    {
        internal override void ApplyAt(float pos, int loop)
        {
            float frac = duration > 0f ? pos / duration : 1f;
            if (loopType == LoopType.Yoyo && (loop & 1) == 1) frac = 1f - frac;
            Apply(EaseCurves.Evaluate(ease, frac), loopType == LoopType.Incremental ? loop : 0);
        }

        internal override void ApplyRewind() { Apply(EaseCurves.Evaluate(ease, 0f), 0); }

        // e: eased progress of the current loop (0 = start value, 1 = end value); loop: completed increments.
        internal abstract void Apply(float e, int loop);
    }

    // A tweener whose value is computed by a function made when it starts (rotations, shakes, punches).
    internal sealed class CustomTweener : Tweener
    {
        readonly Func<Action<float>> startup;
        Action<float> apply;

        internal CustomTweener(object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
        }

        internal override void Startup() { apply = startup(); }
        internal override void Apply(float e, int loop) { apply(e); }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        float lastStart;
        int lastLoop;

        internal Sequence() { ease = Ease.Linear; }

        internal void Insert(float at, Tween t)
        {
            if (t == null || t.parent != null || !t.active || t == this) return;
            t.parent = this;
            t.playing = false;
            if (t.loops < 0) t.loops = 1;
            t.seqStart = at + t.delay;
            t.delay = 0f;
            items.Add(t);
            duration = Math.Max(duration, t.seqStart + t.FullDuration);
        }

        internal void DoAppend(Tween t) { lastStart = duration; Insert(duration, t); }
        internal void DoJoin(Tween t) { Insert(lastStart, t); }
        internal void DoAppendInterval(float interval) { duration += Math.Max(0f, interval); }
        internal void DoAppendCallback(TweenCallback cb) { Insert(duration, new CallbackItem(cb)); }

        internal override void ApplyAt(float pos, int loop)
        {
            if (loop != lastLoop)
            {
                RenderItems(float.PositiveInfinity);
                if (!active) return;
                for (int i = items.Count - 1; i >= 0; i--) items[i].Rewind();
                lastLoop = loop;
            }
            float p = duration > 0f ? duration * EaseCurves.Evaluate(ease, pos / duration) : pos;
            RenderItems(pos >= duration ? float.PositiveInfinity : p);
        }

        // Items are in timeline order; one that the playhead has passed is finished at its end value.
        void RenderItems(float p)
        {
            for (int i = 0; i < items.Count && active; i++)
            {
                Tween t = items[i];
                if (p >= t.seqStart - 1e-5f && !t.complete) t.Render(Math.Max(0f, p - t.seqStart));
            }
        }

        internal override void ApplyRewind()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].Rewind();
            lastLoop = 0;
        }

        internal override void DoKill()
        {
            base.DoKill();
            foreach (Tween t in items) t.DoKill();
        }
    }

    // A callback placed on a sequence's timeline: a zero-length step that calls it once per pass.
    internal sealed class CallbackItem : Tween
    {
        readonly TweenCallback callback;
        internal CallbackItem(TweenCallback cb) { callback = cb; ease = Ease.Linear; }
        internal override void ApplyAt(float pos, int loop) { Fire(callback); }
    }

    // Keeps every tween that runs on the frame loop and advances it once a frame after the Updates.
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked)
            {
                hooked = true;
                EngineLoop.AfterUpdate += Update;
            }
            tweens.Add(t);
        }

        static void Update()
        {
            Tween[] now = tweens.ToArray();
            foreach (Tween t in now)
            {
                if (!t.active || !t.playing || t.parent != null) continue;
                // Every tween in this stub steps from the one after-update hook, while DOTween can
                // also run a tween in LateUpdate, in FixedUpdate or by manual update.
                try { t.Step(t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime); }
                catch (Exception e)
                {
                    Debug.LogError("DOTween: tween killed after an error while updating: " + e);
                    t.DoKill();
                }
            }
            tweens.RemoveAll(t => !t.active || t.parent != null);
        }

        // Kills every running tween, or only those on target when one is given.
        internal static int KillAll(bool complete, object target = null)
        {
            Tween[] now = tweens.ToArray();
            int n = 0;
            foreach (Tween t in now)
            {
                if (!t.active || t.parent != null || (target != null && t.target != target)) continue;
                if (complete) t.DoComplete();
                t.DoKill();
                n++;
            }
            tweens.RemoveAll(t => !t.active);
            return n;
        }
    }

    // Stands in for DOTween's WaitForCompletion yield instruction.
    internal sealed class TweenWait : CustomYieldInstruction
    {
        readonly Tween tween;
        internal TweenWait(Tween t) { tween = t; }
        public override bool keepWaiting => tween.active && !tween.complete;
    }
}
