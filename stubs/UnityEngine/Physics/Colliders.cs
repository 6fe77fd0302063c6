// Stand-in for UnityEngine's Collider family (PhysicsModule): world-space boxes and spheres for queries and contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A collider's world shape: a sphere or an axis-aligned box (rotated boxes become the box around them).
    internal struct Shape
    {
        public bool IsSphere;
        public Vector3 Center, Min, Max;
        public float Radius;
        public Vector3[] Tris; // a non-convex mesh: its world triangles, three corners each (Min/Max their bounds)

        public static Shape Sphere(Vector3 c, float r) => new Shape { IsSphere = true, Center = c, Radius = r, Min = c - Vector3.one * r, Max = c + Vector3.one * r };
        public static Shape Box(Vector3 min, Vector3 max) => new Shape { Center = (min + max) * 0.5f, Min = min, Max = max };

        public static Shape OrientedBox(Vector3 center, Quaternion rot, Vector3 half)
        {
            Vector3 ax = rot * new Vector3(half.x, 0f, 0f), ay = rot * new Vector3(0f, half.y, 0f), az = rot * new Vector3(0f, 0f, half.z);
            var e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                                Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                                Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return Box(center - e, center + e);
        }

        public Bounds Bounds => new Bounds(Center, Max - Min);

        static Vector3 Axis(int i, float s) => i == 0 ? new Vector3(s, 0f, 0f) : i == 1 ? new Vector3(0f, s, 0f) : new Vector3(0f, 0f, s);

        // How deep a is in b (negative: the gap) and the direction that pushes a out of b.
        public static float Penetration(in Shape a, in Shape b, out Vector3 n)
        {
            if (a.IsSphere && b.Tris != null) return SphereInMesh(a, b, out n);
            if (b.IsSphere && a.Tris != null) { float depth = SphereInMesh(b, a, out n); n = -n; return depth; }
            if (a.IsSphere && b.IsSphere)
            {
                Vector3 d = a.Center - b.Center;
                float m = d.magnitude;
                n = m > 1e-6f ? d / m : Vector3.up;
                return a.Radius + b.Radius - m;
            }
            if (b.IsSphere) { float depth = Penetration(b, a, out n); n = -n; return depth; }
            if (a.IsSphere)
            {
                Vector3 q = Vector3.Min(Vector3.Max(a.Center, b.Min), b.Max), d = a.Center - q;
                float m = d.magnitude;
                if (m > 1e-6f) { n = d / m; return a.Radius - m; }
            }
            float best = float.PositiveInfinity;
            n = Vector3.up;
            for (int i = 0; i < 3; i++)
            {
                float up = b.Max[i] - a.Min[i], down = a.Max[i] - b.Min[i];
                if (up < best) { best = up; n = Axis(i, 1f); }
                if (down < best) { best = down; n = Axis(i, -1f); }
            }
            return best;
        }

        // A sphere against a mesh's triangles: how far it reaches past the nearest one.
        static float SphereInMesh(in Shape s, in Shape m, out Vector3 n)
        {
            n = Vector3.up;
            Vector3 lo = Vector3.Max(Vector3.Min(s.Center, m.Max), m.Min);
            float gap = (s.Center - lo).magnitude - s.Radius;
            if (gap > 0f) return -gap;
            float best = float.PositiveInfinity;
            for (int i = 0; i + 2 < m.Tris.Length; i += 3)
            {
                Vector3 q = ClosestOnTriangle(s.Center, m.Tris[i], m.Tris[i + 1], m.Tris[i + 2]), d = s.Center - q;
                float dist = d.magnitude;
                if (dist >= best) continue;
                best = dist;
                n = dist > 1e-6f ? d / dist : Vector3.Cross(m.Tris[i + 1] - m.Tris[i], m.Tris[i + 2] - m.Tris[i]).normalized;
            }
            return s.Radius - best;
        }

        static Vector3 ClosestOnTriangle(Vector3 p, Vector3 a, Vector3 b, Vector3 c)
        {
            Vector3 ab = b - a, ac = c - a, ap = p - a;
            float d1 = Vector3.Dot(ab, ap), d2 = Vector3.Dot(ac, ap);
            if (d1 <= 0f && d2 <= 0f) return a;
            Vector3 bp = p - b;
            float d3 = Vector3.Dot(ab, bp), d4 = Vector3.Dot(ac, bp);
            if (d3 >= 0f && d4 <= d3) return b;
            float vc = d1 * d4 - d3 * d2;
            if (vc <= 0f && d1 >= 0f && d3 <= 0f) return a + ab * (d1 / (d1 - d3));
            Vector3 cp = p - c;
            float d5 = Vector3.Dot(ab, cp), d6 = Vector3.Dot(ac, cp);
            if (d6 >= 0f && d5 <= d6) return c;
            float vb = d5 * d2 - d1 * d6;
            if (vb <= 0f && d2 >= 0f && d6 <= 0f) return a + ac * (d2 / (d2 - d6));
            float va = d3 * d6 - d5 * d4;
            if (va <= 0f && d4 - d3 >= 0f && d5 - d6 >= 0f) return b + (c - b) * ((d4 - d3) / ((d4 - d3) + (d5 - d6)));
            float den = 1f / (va + vb + vc);
            return a + ab * (vb * den) + ac * (vc * den);
        }

        // Distance along a unit direction to the surface; false when missed or when the origin is inside (as Unity).
        public bool Raycast(Vector3 o, Vector3 dir, float maxDistance, out float t, out Vector3 normal)
        {
            t = 0f; normal = Vector3.zero;
            if (Tris != null)
            {
                bool hit = false;
                for (int i = 0; i + 2 < Tris.Length; i += 3)
                {
                    Vector3 e1 = Tris[i + 1] - Tris[i], e2 = Tris[i + 2] - Tris[i], p = Vector3.Cross(dir, e2);
                    float det = Vector3.Dot(e1, p);
                    if (Math.Abs(det) < 1e-9f) continue;
                    Vector3 s = o - Tris[i];
                    float u = Vector3.Dot(s, p) / det;
                    if (u < 0f || u > 1f) continue;
                    Vector3 q = Vector3.Cross(s, e1);
                    float v = Vector3.Dot(dir, q) / det, d = Vector3.Dot(e2, q) / det;
                    if (v < 0f || u + v > 1f || d <= 0f || d > maxDistance || (hit && d >= t)) continue;
                    hit = true; t = d;
                    normal = Vector3.Cross(e1, e2).normalized;
                    if (Vector3.Dot(normal, dir) > 0f) normal = -normal;
                }
                return hit;
            }
            if (IsSphere)
            {
                Vector3 oc = o - Center;
                float b = Vector3.Dot(oc, dir), c = oc.sqrMagnitude - Radius * Radius;
                if (c <= 0f) return false;
                float disc = b * b - c;
                if (disc < 0f) return false;
                t = -b - (float)Math.Sqrt(disc);
                if (t < 0f || t > maxDistance) return false;
                normal = (o + dir * t - Center) / Radius;
                return true;
            }
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float oi = o[i], di = dir[i];
                if (Math.Abs(di) < 1e-12f)
                {
                    if (oi < Min[i] || oi > Max[i]) return false;
                    continue;
                }
                float t1 = (Min[i] - oi) / di, t2 = (Max[i] - oi) / di;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tmin) { tmin = t1; normal = Axis(i, di > 0f ? -1f : 1f); }
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (tmin <= 0f || tmin > maxDistance) return false;
            t = tmin;
            return true;
        }
    }

    public abstract class Collider : Component
    {
        internal static readonly List<Collider> s_All = new List<Collider>();

        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;

        protected Collider() { Physics.Track(this); }

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }
        public Bounds bounds => WorldShape().Bounds;
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var rb = t.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);

        internal abstract Shape WorldShape();

        internal bool Live => !m_Destroyed && m_Enabled && m_GameObject != null && !EngineLoop.IsAsset(m_GameObject) && m_GameObject.activeInHierarchy;

        // The local box (center, size) placed by the transform: position, rotation and lossy scale.
        internal Shape LocalBox(Vector3 center, Vector3 size)
        {
            Transform t = transform;
            Vector3 s = t.lossyScale;
            Quaternion r = t.rotation;
            Vector3 half = Vector3.Scale(s, size) * 0.5f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            // Unity tests a rotated box with its rotation; here rays and overlaps use the
            // axis-aligned box around it, so they can hit the empty space at its corners.
            return Shape.OrientedBox(t.position + r * Vector3.Scale(s, center), r, half);
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }
        internal override Shape WorldShape() => LocalBox(m_Center, m_Size);
    }

    public class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public float radius { get => m_Radius; set => m_Radius = value; }
        internal override Shape WorldShape()
        {
            Transform t = transform;
            Vector3 s = t.lossyScale;
            float k = Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return Shape.Sphere(t.position + t.rotation * Vector3.Scale(s, m_Center), m_Radius * k);
        }
    }

    // Treated as the box around the capsule.
    public class CapsuleCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;
        [SerializeField] float m_Height = 2f;
        [SerializeField] int m_Direction = 1;
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public float radius { get => m_Radius; set => m_Radius = value; }
        public float height { get => m_Height; set => m_Height = value; }
        public int direction { get => m_Direction; set => m_Direction = value; }
        internal override Shape WorldShape()
        {
            float d = m_Radius * 2f, h = Math.Max(m_Height, d);
            var size = m_Direction == 0 ? new Vector3(h, d, d) : m_Direction == 2 ? new Vector3(d, d, h) : new Vector3(d, h, d);
            return LocalBox(m_Center, size);
        }
    }

    // A convex mesh is the box around it (its bounds); a non-convex one meets spheres and rays on its triangles, as a
    // terrain does in Unity (against boxes, its bounds). A unit box while no mesh is set.
    public class MeshCollider : Collider
    {
        [SerializeField] Mesh m_SharedMesh;
        [SerializeField] bool m_Convex;
        public Mesh sharedMesh { get => m_SharedMesh; set => m_SharedMesh = value; }
        public bool convex { get => m_Convex; set => m_Convex = value; }
        internal override Shape WorldShape()
        {
            // Unity gives a MeshCollider with no mesh no surface at all, so it meets nothing
            // there.
            if (m_SharedMesh == null) return LocalBox(Vector3.zero, Vector3.one);
            Bounds b = m_SharedMesh.bounds;
            Shape box = LocalBox(b.center, b.size);
            int[] tri = m_Convex ? null : m_SharedMesh.triangles;
            // Unity tests a convex mesh by its hull, so hits in the box's empty corners here would
            // miss there.
            if (tri == null || tri.Length == 0) return box;
            Vector3[] v = m_SharedMesh.vertices;
            Matrix4x4 m = transform.localToWorldMatrix;
            box.Tris = new Vector3[tri.Length];
            for (int i = 0; i < tri.Length; i++) box.Tris[i] = m.MultiplyPoint3x4(v[tri[i]]);
            return box;
        }
    }
}
