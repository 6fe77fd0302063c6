// Stand-in for DOTween's TweenerCore (DG.Tweening.Core) and its tween options (DG.Tweening.Plugins.Options).
using System;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    /// <summary>
    /// DOTween's VectorOptions also holds an axis constraint; only snapping is kept here.
    /// </summary>
    public struct VectorOptions
    {
        public bool snapping;
    }
}

namespace DG.Tweening.Core
{
    // Tweens a float, Vector2, Vector3 or Color from the getter's value (read when the tween starts) to endValue.
    public sealed class TweenerCore<T> : Tweener
    {
        /// <summary>
        /// DOTween's TweenerCore has three type parameters (T1, T2 and plugin options); this one
        /// has a single T, with VectorOptions fixed.
        /// </summary>
        readonly Func<T> getter;
        readonly Action<T> setter;
        T startValue, endValue;
        public VectorOptions plugOptions;

        internal TweenerCore(Func<T> getter, Action<T> setter, T endValue, float duration, object target)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = Math.Max(0f, duration);
            this.target = target;
        }

        internal override void Startup()
        {
            startValue = getter();
            if (isRelative) endValue = ValueOps<T>.Add(startValue, endValue);
        }

        // Lerp is linear and unclamped, so an Incremental loop k is the same line at k + e.
        internal override void Apply(float e, int loop)
        {
            T v = ValueOps<T>.Lerp(startValue, endValue, loop + e);
            setter(plugOptions.snapping ? ValueOps<T>.Snap(v) : v);
        }
    }

    internal static class ValueOps<T>
    {
        internal static readonly Func<T, T, float, T> Lerp;
        internal static readonly Func<T, T, T> Add;
        internal static readonly Func<T, T> Snap;

        static ValueOps()
        {
            object lerp, add, snap;
            // Any T but these four fails on first use; DOTween also tweens int, Vector4,
            // Quaternion and Rect.
            if (typeof(T) == typeof(float))
            {
                lerp = (Func<float, float, float, float>)((a, b, t) => a + (b - a) * t);
                add = (Func<float, float, float>)((a, b) => a + b);
                snap = (Func<float, float>)(a => (float)Math.Round(a));
            }
            else if (typeof(T) == typeof(Vector2))
            {
                lerp = (Func<Vector2, Vector2, float, Vector2>)((a, b, t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t));
                add = (Func<Vector2, Vector2, Vector2>)((a, b) => new Vector2(a.x + b.x, a.y + b.y));
                snap = (Func<Vector2, Vector2>)(a => new Vector2((float)Math.Round(a.x), (float)Math.Round(a.y)));
            }
            else if (typeof(T) == typeof(Vector3))
            {
                lerp = (Func<Vector3, Vector3, float, Vector3>)((a, b, t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t));
                add = (Func<Vector3, Vector3, Vector3>)((a, b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z));
                snap = (Func<Vector3, Vector3>)(a => new Vector3((float)Math.Round(a.x), (float)Math.Round(a.y), (float)Math.Round(a.z)));
            }
            else if (typeof(T) == typeof(Color))
            {
                lerp = (Func<Color, Color, float, Color>)((a, b, t) =>
                    new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t));
                add = (Func<Color, Color, Color>)((a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));
                snap = (Func<Color, Color>)(a => a);
            }
            else throw new NotSupportedException("DOTween stand-in cannot tween " + typeof(T));
            Lerp = (Func<T, T, float, T>)lerp;
            Add = (Func<T, T, T>)add;
            Snap = (Func<T, T>)snap;
        }
    }
}
