// Stand-in for UnityEngine.ParticleSystem: play state over simulated time (a non-looping system stops after main.duration), no particles.
using System.Linq;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] private float m_Duration = 5f;
        [SerializeField] private bool m_Looping = true;
        [SerializeField] private float m_SimulationSpeed = 1f;

        private bool m_Playing;
        private float m_SimulatedTime; // seconds of simulation since Play
        private float m_Clock;         // Time.time when m_SimulatedTime was last brought up to date

        /// <summary>A view onto the system's settings: writes through a copy reach the system, as in Unity.</summary>
        public struct MainModule
        {
            private readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }

            public float duration { get => m_System.m_Duration; set { m_System.Advance(); m_System.m_Duration = value; } }
            public bool loop { get => m_System.m_Looping; set { m_System.Advance(); m_System.m_Looping = value; } }
            public float simulationSpeed { get => m_System.m_SimulationSpeed; set { m_System.Advance(); m_System.m_SimulationSpeed = value; } }
        }

        public MainModule main => new MainModule(this);
        public float time { get { Advance(); return m_SimulatedTime; } }
        public bool isPlaying { get { Advance(); return m_Playing; } }
        public bool isStopped => !isPlaying;

        // Brings the simulated time up to Time.time; a non-looping system ends at its duration.
        void Advance()
        {
            if (!m_Playing) return;
            m_SimulatedTime += (Time.time - m_Clock) * m_SimulationSpeed;
            m_Clock = Time.time;
            if (!m_Looping && m_SimulatedTime >= m_Duration) m_Playing = false;
        }

        System.Collections.Generic.IEnumerable<ParticleSystem> Targets(bool withChildren)
            => withChildren ? new[] { this }.Concat(GetComponentsInChildren<ParticleSystem>().Where(p => p != this)) : new[] { this };

        /// <summary>Starts from the beginning unless already playing.</summary>
        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in Targets(withChildren))
            {
                if (p.isPlaying) continue;
                p.m_Playing = true; p.m_SimulatedTime = 0f; p.m_Clock = Time.time;
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem p in Targets(withChildren)) p.m_Playing = false;
        }
    }
}
