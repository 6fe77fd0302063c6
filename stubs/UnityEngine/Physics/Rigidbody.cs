// Stand-in for UnityEngine.Rigidbody (PhysicsModule): velocity, forces and gravity integrated each fixed step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        internal static readonly List<Rigidbody> s_All = new List<Rigidbody>();

        [SerializeField] float m_Mass = 1f;
        [SerializeField] float m_Drag;
        [SerializeField] bool m_UseGravity = true;
        [SerializeField] bool m_IsKinematic;
        [SerializeField] RigidbodyConstraints m_Constraints;
        Vector3 m_Velocity;
        Vector3 m_PendingAcceleration, m_PendingVelocityChange;
        bool m_DetectCollisions = true;

        public Rigidbody() { Physics.Track(this); }

        public float drag { get => m_Drag; set => m_Drag = value; }
        public bool useGravity { get => m_UseGravity; set => m_UseGravity = value; }
        public bool isKinematic { get => m_IsKinematic; set => m_IsKinematic = value; }
        public bool detectCollisions { get => m_DetectCollisions; set => m_DetectCollisions = value; }
        public Vector3 velocity { get => m_Velocity; set => m_Velocity = value; }
        public Vector3 position { get => transform.position; set => transform.position = value; }

        // Force and Acceleration act over the next step; Impulse and VelocityChange at once.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: m_PendingAcceleration += force / m_Mass; break;
                case ForceMode.Acceleration: m_PendingAcceleration += force; break;
                case ForceMode.Impulse: m_PendingVelocityChange += force / m_Mass; break;
                default: m_PendingVelocityChange += force; break;
            }
        }

        internal bool Live => !m_Destroyed && m_GameObject != null && !EngineLoop.IsAsset(m_GameObject) && m_GameObject.activeInHierarchy;

        internal void Integrate(float dt)
        {
            Vector3 acceleration = m_PendingAcceleration, change = m_PendingVelocityChange;
            m_PendingAcceleration = m_PendingVelocityChange = Vector3.zero;
            if (m_IsKinematic) return;
            if (m_UseGravity) acceleration += Physics.gravity;
            Vector3 v = Freeze(m_Velocity + acceleration * dt + change) * Math.Max(0f, 1f - m_Drag * dt);
            m_Velocity = v;
            if (v != Vector3.zero) transform.position += v * dt;
        }

        // Moves the body out of a contact and stops its motion into the surface.
        internal void Push(Vector3 delta, Vector3 normal)
        {
            transform.position += Freeze(delta);
            float into = Vector3.Dot(m_Velocity, normal);
            if (into < 0f) m_Velocity = Freeze(m_Velocity - normal * into);
        }

        /// <summary>
        /// Only the three position flags take effect, on velocity and movement, since this stub
        /// simulates no rotation; in Unity the rotation flags lock the body's angular motion.
        /// </summary>
        Vector3 Freeze(Vector3 v)
        {
            if ((m_Constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            return v;
        }
    }
}
