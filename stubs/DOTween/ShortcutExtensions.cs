// Stand-in for DOTween's shortcut extension methods (DOMove, DOScale, DOFade...) on Unity types (DG.Tweening).
using System;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false) => TweenManager.KillAll(complete, target);

        // Transform
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
            => Snapped(DOTween.To(() => t.position, v => t.position = v, endValue, duration, t), snapping);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
            => Snapped(DOTween.To(() => t.localPosition, v => t.localPosition = v, endValue, duration, t), snapping);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
            => Snapped(DOTween.To(() => t.localPosition.x, v => { Vector3 p = t.localPosition; p.x = v; t.localPosition = p; }, endValue, duration, t), snapping);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
            => Snapped(DOTween.To(() => t.localPosition.y, v => { Vector3 p = t.localPosition; p.y = v; t.localPosition = p; }, endValue, duration, t), snapping);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
            => DOTween.To(() => t.localScale, v => t.localScale = v, endValue, duration, t);

        public static Tweener DOScale(this Transform t, float endValue, float duration)
            => DOTween.To(() => t.localScale, v => t.localScale = v, new Vector3(endValue, endValue, endValue), duration, t);

        // Fast turns the short way to the end rotation; the other modes turn each Euler angle to its end value.
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => new CustomTweener(t, duration, () =>
            {
                // WorldAxisAdd and LocalAxisAdd also end at endValue as absolute Euler angles
                // here, while DOTween adds endValue to the current rotation in those modes.
                if (mode != RotateMode.Fast)
                {
                    Vector3 e0 = t.eulerAngles;
                    return e => t.eulerAngles = e0 + (endValue - e0) * e;
                }
                Quaternion q0 = t.rotation, q1 = Quaternion.Euler(endValue);
                return e => t.rotation = Slerp(q0, q1, e);
            });

        // The scale swings out by punch and back past its start (by elasticity), fading to the start value.
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            float halfWaves = Math.Max(2, (int)Math.Round(vibrato * duration));
            Tweener tw = new CustomTweener(t, duration, () =>
            {
                Vector3 s0 = t.localScale;
                return e =>
                {
                    float w = (float)Math.Sin(e * Math.PI * halfWaves);
                    if (w < 0f) w *= Mathf.Clamp01(elasticity);
                    t.localScale = s0 + punch * (w * (1f - e));
                };
            });
            return tw.SetEase(Ease.Linear);
        }

        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            Vector3 strength3 = new Vector3(strength, strength, strength);
            Tweener tw = new CustomTweener(t, duration, () =>
            {
                Vector3 p0 = t.localPosition;
                Vector3[] points = ShakePoints(strength3, duration, vibrato, randomness, fadeOut);
                return e =>
                {
                    Vector3 p = p0 + Sample(points, e);
                    t.localPosition = snapping ? new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z)) : p;
                };
            });
            return tw.SetEase(Ease.Linear);
        }

        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Tweener tw = new CustomTweener(t, duration, () =>
            {
                Quaternion r0 = t.localRotation;
                Vector3[] points = ShakePoints(strength, duration, vibrato, randomness, fadeOut);
                return e => t.localRotation = e >= 1f ? r0 : r0 * Quaternion.Euler(Sample(points, e));
            });
            return tw.SetEase(Ease.Linear);
        }

        // RectTransform
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
            => Snapped(DOTween.To(() => t.anchoredPosition.y, v => { Vector2 p = t.anchoredPosition; p.y = v; t.anchoredPosition = p; }, endValue, duration, t), snapping);

        // UI (Image, Text and the other Graphics)
        public static Tweener DOColor(this Graphic g, Color endValue, float duration)
            => DOTween.To(() => g.color, v => g.color = v, endValue, duration, g);

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
            => DOTween.To(() => g.color.a, v => { Color c = g.color; c.a = v; g.color = c; }, endValue, duration, g);

        public static Tweener DOFillAmount(this Image image, float endValue, float duration)
            => DOTween.To(() => image.fillAmount, v => image.fillAmount = v, Mathf.Clamp01(endValue), duration, image);

        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration)
            => DOTween.To(() => g.alpha, v => g.alpha = v, endValue, duration, g);

        // Audio
        public static Tweener DOFade(this AudioSource a, float endValue, float duration)
            => DOTween.To(() => a.volume, v => a.volume = v, Mathf.Clamp01(endValue), duration, a);

        // SpriteRenderer
        public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration)
            => DOTween.To(() => r.color, v => r.color = v, endValue, duration, r);

        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration)
            => DOTween.To(() => r.color.a, v => { Color c = r.color; c.a = v; r.color = c; }, endValue, duration, r);

        static Tweener Snapped<T>(TweenerCore<T> t, bool snapping)
        {
            t.plugOptions.snapping = snapping;
            return t;
        }

        // Shake offsets: zero at both ends, one point per shake (vibrato shakes a second), each swinging
        // the other way from the last; randomness (0-180) widens how far a swing may stray from full strength.
        static readonly System.Random shakeRandom = new System.Random(1729);

        /// <summary>
        /// With the fixed seed every run repeats the same shake offsets, while DOTween draws them
        /// from Unity's random generator.
        /// </summary>
        static Vector3[] ShakePoints(Vector3 strength, float duration, int vibrato, float randomness, bool fadeOut)
        {
            int n = Math.Max(2, (int)Math.Round(vibrato * duration));
            float spread = Mathf.Clamp(randomness, 0f, 180f) / 180f;
            Vector3[] points = new Vector3[n + 1];
            for (int i = 1; i < n; i++)
            {
                float sign = (i & 1) == 1 ? 1f : -1f;
                float decay = fadeOut ? 1f - (float)i / n : 1f;
                points[i] = new Vector3(strength.x * Swing(sign, spread), strength.y * Swing(sign, spread), strength.z * Swing(sign, spread)) * decay;
            }
            return points;
        }

        static float Swing(float sign, float spread)
            => sign * (1f - spread) + (float)(shakeRandom.NextDouble() * 2.0 - 1.0) * spread;

        static Vector3 Sample(Vector3[] points, float e)
        {
            float f = Mathf.Clamp01(e) * (points.Length - 1);
            int i = Math.Min((int)f, points.Length - 2);
            float k = f - i;
            return points[i] + (points[i + 1] - points[i]) * k;
        }

        static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
            float wa, wb;
            if (dot > 0.9995f) { wa = 1f - t; wb = t; }
            else
            {
                double th = Math.Acos(dot), s = Math.Sin(th);
                wa = (float)(Math.Sin((1 - t) * th) / s);
                wb = (float)(Math.Sin(t * th) / s);
            }
            Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
            float len = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / len, q.y / len, q.z / len, q.w / len);
        }
    }
}
