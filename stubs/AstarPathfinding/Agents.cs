// Stand-in for the A* Pathfinding Project's agents: Seeker, AIPath (moves its transform along a path) and AIDestinationSetter.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public enum CloseToDestinationMode { Stop = 0, ContinueToExactDestination = 1 }

    public class Seeker : MonoBehaviour
    {
        public Path StartPath(Vector3 start, Vector3 end) => StartPath(start, end, null);

        // Solved at once; the path's ends are moved to the closest points on the start and end nodes.
        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            // Unlike the A* Pathfinding Project, where StartPath queues the path to be computed
            // over later frames and calls the callback then, this stub returns a finished path and
            // invokes the callback before returning.
            ABPath p = ABPath.Construct(start, end);
            AstarPath.StartPath(p);
            if (!p.error && p.path.Count > 0)
            {
                if (p.vectorPath.Count == 1) p.vectorPath.Add(p.endPoint);
                p.vectorPath[0] = p.startPoint;
                p.vectorPath[p.vectorPath.Count - 1] = p.endPoint;
            }
            callback?.Invoke(p);
            return p;
        }
    }

    // Moves in the horizontal plane at maxSpeed along a path to `destination`, searched again every repathRate seconds
    // or when the destination moves; the height is left to the transform (or its Rigidbody).
    public class AIPath : MonoBehaviour
    {
        public float maxSpeed = 1f;
        public bool canMove = true;
        public bool canSearch = true;
        public float repathRate = 0.5f;
        public float endReachedDistance = 0.2f;
        public CloseToDestinationMode whenCloseToDestination = CloseToDestinationMode.Stop;
        [NonSerialized] public Action onSearchPath;

        public Vector3 destination { get; set; } = Vector3.positiveInfinity;
        public bool isStopped { get; set; }
        public bool reachedEndOfPath { get; private set; }
        public bool hasPath => m_Points != null && m_Points.Count > 0;

        List<Vector3> m_Points;
        int m_Index;
        float m_LastSearch = float.NegativeInfinity;
        Vector3 m_SearchedDestination;

        static bool Finite(Vector3 v) => !float.IsInfinity(v.x) && !float.IsNaN(v.x) && !float.IsInfinity(v.z) && !float.IsNaN(v.z);
        static float Flat(Vector3 a, Vector3 b) { float dx = a.x - b.x, dz = a.z - b.z; return (float)Math.Sqrt(dx * dx + dz * dz); }

        void Update()
        {
            if (canSearch && (!hasPath || Time.time - m_LastSearch >= repathRate || Flat(destination, m_SearchedDestination) > endReachedDistance))
                SearchPath();
            if (canMove && !isStopped) Move(Time.deltaTime);
        }

        public void SearchPath()
        {
            onSearchPath?.Invoke();
            if (!Finite(destination)) return;
            m_LastSearch = Time.time;
            m_SearchedDestination = destination;
            var seeker = GetComponent<Seeker>() ?? gameObject.AddComponent<Seeker>();
            Path p = seeker.StartPath(transform.position, destination);
            if (p.error) return;
            m_Points = new List<Vector3>(p.vectorPath);
            m_Index = 0;
            reachedEndOfPath = Remaining(transform.position) <= endReachedDistance + 1e-4f;
        }

        float Remaining(Vector3 pos)
        {
            float total = 0f;
            for (int i = m_Index; i < m_Points.Count; i++) { total += Flat(pos, m_Points[i]); pos = m_Points[i]; }
            return total;
        }

        /// <summary>
        /// The step is a straight move at maxSpeed without acceleration, slowdown or turning the
        /// transform, unlike the library's AIPath, which accelerates, slows near the end and
        /// rotates toward its direction of movement.
        /// </summary>
        void Move(float dt)
        {
            if (!hasPath) return;
            Vector3 pos = transform.position;
            float budget = maxSpeed * dt;
            if (whenCloseToDestination == CloseToDestinationMode.Stop) budget = Math.Min(budget, Math.Max(0f, Remaining(pos) - endReachedDistance));
            while (budget > 0f && m_Index < m_Points.Count)
            {
                Vector3 target = m_Points[m_Index];
                target.y = pos.y;
                float d = Flat(pos, target);
                if (d <= budget)
                {
                    pos = target;
                    budget -= d;
                    if (m_Index == m_Points.Count - 1) break;
                    m_Index++;
                }
                else
                {
                    pos += (target - pos) * (budget / d);
                    budget = 0f;
                }
            }
            if (pos != transform.position) transform.position = pos;
            reachedEndOfPath = Remaining(pos) <= endReachedDistance + 1e-4f;
        }
    }

    public class AIDestinationSetter : MonoBehaviour
    {
        public Transform target;
        AIPath m_AI;

        void OnEnable()
        {
            m_AI = GetComponent<AIPath>();
            if (m_AI != null) m_AI.onSearchPath += Update;
        }

        void OnDisable()
        {
            if (m_AI != null) m_AI.onSearchPath -= Update;
        }

        void Update()
        {
            if (target != null && m_AI != null) m_AI.destination = target.position;
        }
    }
}
