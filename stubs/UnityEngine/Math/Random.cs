// Stand-in for UnityEngine.Random (Unity core module): a deterministic xorshift128 generator with a saveable state.
using System;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Random also has ColorHSV, which this stub lacks.
    /// </summary>
    public static class Random
    {
        [Serializable, JsonObject(MemberSerialization.Fields)]
        public struct State : IEquatable<State>
        {
            public int s0, s1, s2, s3;
            public bool Equals(State o) => s0 == o.s0 && s1 == o.s1 && s2 == o.s2 && s3 == o.s3;
            public override bool Equals(object o) => o is State s && Equals(s);
            public override int GetHashCode() => HashCode.Combine(s0, s1, s2, s3);
        }

        static uint s_0, s_1, s_2, s_3;

        // Unity seeds from the clock at start; here a fixed seed, so runs repeat.
        static Random() => InitState(0);

        public static void InitState(int seed)
        {
            s_0 = (uint)seed;
            s_1 = s_0 * 1812433253u + 1u;
            s_2 = s_1 * 1812433253u + 1u;
            s_3 = s_2 * 1812433253u + 1u;
        }

        public static State state
        {
            get => new State { s0 = (int)s_0, s1 = (int)s_1, s2 = (int)s_2, s3 = (int)s_3 };
            set { s_0 = (uint)value.s0; s_1 = (uint)value.s1; s_2 = (uint)value.s2; s_3 = (uint)value.s3; }
        }

        static uint Next()
        {
            uint t = s_0 ^ (s_0 << 11);
            s_0 = s_1; s_1 = s_2; s_2 = s_3;
            s_3 = s_3 ^ (s_3 >> 19) ^ t ^ (t >> 8);
            return s_3;
        }

        // 0..1, both ends included.
        public static float value => (Next() & 0x7FFFFFu) / 8388607f;

        // min..max, both ends included.
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        // min..max-1; when max < min, max+1..min; when equal, min.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            long span = (long)maxExclusive - minInclusive;
            uint r = Next();
            return span > 0 ? (int)(minInclusive + r % span) : (int)(minInclusive - r % -span);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = value * 2f * Mathf.PI, radius = (float)Math.Sqrt(value);
                return new Vector2((float)Math.Cos(angle) * radius, (float)Math.Sin(angle) * radius);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var p = new Vector3(value * 2f - 1f, value * 2f - 1f, value * 2f - 1f);
                    if (p.sqrMagnitude <= 1f) return p;
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = insideUnitSphere;
                    if (p.sqrMagnitude > 1e-4f) return p.normalized;
                }
            }
        }

        // Uniformly distributed rotation.
        public static Quaternion rotation
        {
            get
            {
                float u1 = value, u2 = value * 2f * Mathf.PI, u3 = value * 2f * Mathf.PI;
                float a = (float)Math.Sqrt(1f - u1), b = (float)Math.Sqrt(u1);
                return new Quaternion(a * (float)Math.Sin(u2), a * (float)Math.Cos(u2), b * (float)Math.Sin(u3), b * (float)Math.Cos(u3));
            }
        }
    }
}
