// Stand-in for UnityEngine.Physics (PhysicsModule): ray and overlap queries, and the fixed step that moves bodies and sends contact messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
    }

    public class Collision
    {
        internal Collision(Collider other, Collider self)
        {
            collider = other;
            Vector3 vo = other.attachedRigidbody != null ? other.attachedRigidbody.velocity : Vector3.zero;
            Vector3 vs = self.attachedRigidbody != null ? self.attachedRigidbody.velocity : Vector3.zero;
            relativeVelocity = vs - vo;
        }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public Vector3 relativeVelocity { get; }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers { get; set; } = true;

        // Colliders closer than this are in contact (Unity's default contact offset).
        const float ContactOffset = 0.01f;

        static readonly HashSet<(int, int)> s_IgnoredPairs = new HashSet<(int, int)>();
        static readonly int[] s_IgnoredLayers = new int[32];
        static Dictionary<(int, int), (Collider a, Collider b, bool trigger)> s_Contacts = new Dictionary<(int, int), (Collider, Collider, bool)>();

        static Physics() { EngineLoop.AfterFixedUpdate += Step; }

        internal static void Track(Collider c) => Collider.s_All.Add(c);
        internal static void Track(Rigidbody rb) => Rigidbody.s_All.Add(rb);

        static (int, int) Key(Object a, Object b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? (x, y) : (y, x);
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (collider1 == null || collider2 == null) return;
            if (ignore) s_IgnoredPairs.Add(Key(collider1, collider2)); else s_IgnoredPairs.Remove(Key(collider1, collider2));
        }

        // Unity's layer collision matrix (set in the project settings there; the host sets it here).
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) { s_IgnoredLayers[layer1] |= 1 << layer2; s_IgnoredLayers[layer2] |= 1 << layer1; }
            else { s_IgnoredLayers[layer1] &= ~(1 << layer2); s_IgnoredLayers[layer2] &= ~(1 << layer1); }
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => (s_IgnoredLayers[layer1] & (1 << layer2)) != 0;

        // ---- Queries ------------------------------------------------------------------------------

        static IEnumerable<Collider> Candidates(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (Collider c in Collider.s_All.ToArray())
                if (c.Live && (layerMask & (1 << c.gameObject.layer)) != 0 && (triggers || !c.isTrigger)) yield return c;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = new List<RaycastHit>();
            float len = direction.magnitude;
            if (!(len > 1e-12f)) return hits.ToArray();
            Vector3 dir = direction / len;
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
                if (c.WorldShape().Raycast(origin, dir, maxDistance, out float t, out Vector3 n))
                    hits.Add(new RaycastHit { point = origin + dir * t, normal = n, distance = t, collider = c });
            // Sorted nearest first; Unity's RaycastAll promises no order.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => RaycastAll(ray.origin, ray.direction, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(origin, direction, out _, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(ray.origin, ray.direction, out _, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask, queryTriggerInteraction);
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Linecast(start, end, out _, layerMask, queryTriggerInteraction);

        // Shapes that only touch do not overlap.
        static Collider[] Overlap(Shape s, int layerMask, QueryTriggerInteraction q)
            => Candidates(layerMask, q).Where(c => Shape.Penetration(s, c.WorldShape(), out _) > 1e-5f).ToArray();

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask = AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Overlap(Shape.OrientedBox(center, orientation, halfExtents), layerMask, queryTriggerInteraction);
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents)
            => OverlapBox(center, halfExtents, Quaternion.identity);

        // ---- The fixed step -----------------------------------------------------------------------

        static void Step()
        {
            float dt = Time.fixedDeltaTime;
            Collider.s_All.RemoveAll(c => c.m_Destroyed);
            Rigidbody.s_All.RemoveAll(r => r.m_Destroyed);
            foreach (Rigidbody rb in Rigidbody.s_All.ToArray())
                if (rb.Live) rb.Integrate(dt);

            var live = Collider.s_All.Where(c => c.Live).ToArray();
            var shapes = live.Select(c => c.WorldShape()).ToArray();
            var bodies = live.Select(c => c.attachedRigidbody).ToArray();
            var current = new Dictionary<(int, int), (Collider a, Collider b, bool trigger)>();
            for (int i = 0; i < live.Length; i++)
            {
                Rigidbody ra = bodies[i];
                if (ra == null || !ra.detectCollisions) continue;
                for (int j = 0; j < live.Length; j++)
                {
                    Rigidbody rb = bodies[j];
                    if (i == j || rb == ra || (rb != null && !rb.detectCollisions)) continue;
                    Collider a = live[i], b = live[j];
                    var key = Key(a, b);
                    if (current.ContainsKey(key) || s_IgnoredPairs.Contains(key)) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // A collision needs a body that the simulation moves; a trigger needs any body.
                    if (!trigger && ra.isKinematic && (rb == null || rb.isKinematic)) continue;
                    float depth = Shape.Penetration(shapes[i], shapes[j], out Vector3 n);
                    if (depth < -ContactOffset) continue;
                    current[key] = (a, b, trigger);
                    if (!trigger && depth > 0f) Separate(ra, rb, n, depth);
                }
            }

            var previous = s_Contacts;
            s_Contacts = current;
            // Only Enter and Exit are sent, unlike Unity, which also sends OnCollisionStay and
            // OnTriggerStay every step while a contact lasts.
            foreach (var pair in current)
                if (!previous.ContainsKey(pair.Key)) Notify(pair.Value, "Enter");
            foreach (var pair in previous)
                if (!current.ContainsKey(pair.Key) && pair.Value.a.Live && pair.Value.b.Live) Notify(pair.Value, "Exit");
        }

        // Pushes a's body out of b (n points away from b), sharing the push when both are moved by the simulation.
        static void Separate(Rigidbody ra, Rigidbody rb, Vector3 n, float depth)
        {
            bool moveA = !ra.isKinematic, moveB = rb != null && !rb.isKinematic;
            // Unity's solver weighs the push by mass; here two moving bodies each take half,
            // whatever their masses.
            float share = moveA && moveB ? 0.5f : 1f;
            if (moveA) ra.Push(n * (depth * share), n);
            if (moveB) rb.Push(-n * (depth * share), -n);
        }

        static void Notify((Collider a, Collider b, bool trigger) c, string phase)
        {
            Send(c.a, c.b, c.trigger, phase);
            Send(c.b, c.a, c.trigger, phase);
        }

        static void Send(Collider self, Collider other, bool trigger, string phase)
        {
            if (!self.Live) return;
            object arg = trigger ? other : new Collision(other, self);
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            GameObject go = self.gameObject;
            go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != go && body.gameObject.activeInHierarchy)
                body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
