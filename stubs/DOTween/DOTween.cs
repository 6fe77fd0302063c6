// Stand-in for DOTween's static API: DOTween, DOVirtual, TweenSettingsExtensions, TweenExtensions (DG.Tweening).
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        public static int KillAll(bool complete = false) => TweenManager.KillAll(complete);

        internal static TweenerCore<T> To<T>(Func<T> getter, Action<T> setter, T endValue, float duration, object target)
            => new TweenerCore<T>(getter, setter, endValue, duration, target);
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = new Sequence();
            s.DoAppendInterval(delay);
            s.onComplete = callback;
            s.independentUpdate = ignoreTimeScale;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (!t.started && t.parent == null) t.delay = Math.Max(0f, delay);
            return t;
        }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t.started) return t;
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (!t.started) t.isRelative = isRelative;
            return t;
        }
        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            if (id is string s) t.stringId = s;
            return t;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.DoAppend(t); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s.DoJoin(t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.DoAppendInterval(interval); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.DoAppendCallback(callback); return s; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && t.parent == null && !t.complete) t.playing = true;
            return t;
        }
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active && t.parent == null) t.playing = false;
            return t;
        }
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.parent != null) return;
            if (complete) t.DoComplete();
            t.DoKill();
        }
        public static void Complete(this Tween t) { t?.DoComplete(); }
        public static bool IsComplete(this Tween t) => t != null && t.active && t.complete;
        public static float Duration(this Tween t, bool includeLoops = true) => includeLoops ? t.FullDuration : t.duration;
        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new TweenWait(t);
    }
}
