// Stand-in for UnityEngine's AudioClip and AudioSource and UnityEngine.Audio's AudioMixer and AudioMixerSnapshot: state only, no sound.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        // No audio data here, so the length is a serialized value.
        [SerializeField] private float m_Length = 1f;
        public float length { get => m_Length; set => m_Length = value; }
    }

    /// <summary>Plays in unscaled simulated time: isPlaying from Play until the clip's length has passed, unless looping.</summary>
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private bool m_Loop;
        [SerializeField] private bool m_PlayOnAwake = true;

        private bool m_Playing;
        private float m_Position;            // seconds into the clip
        private float m_Clock;               // Time.unscaledTime when m_Position was last brought up to date
        private float m_OneShotsEnd = -1f;   // when the last PlayOneShot sound ends

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public bool isPlaying { get { Advance(); return m_Playing || Time.unscaledTime < m_OneShotsEnd; } }
        public float time { get { Advance(); return m_Position; } set { Advance(); m_Position = Mathf.Max(0f, value); } }

        void Advance()
        {
            if (!m_Playing) return;
            m_Position += Time.unscaledTime - m_Clock;
            m_Clock = Time.unscaledTime;
            if (m_Clip == null) { m_Playing = false; m_Position = 0f; }
            else if (m_Position >= m_Clip.length)
            {
                if (m_Loop && m_Clip.length > 0f) m_Position %= m_Clip.length;
                else { m_Playing = false; m_Position = 0f; }
            }
        }

        /// <summary>Starts the clip from the beginning (nothing plays without a clip).</summary>
        public void Play()
        {
            m_Playing = m_Clip != null;
            m_Position = 0f;
            m_Clock = Time.unscaledTime;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Position = 0f;
            m_OneShotsEnd = -1f;
        }

        /// <summary>Plays over whatever is playing and leaves clip unchanged.</summary>
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) { Debug.LogWarning("PlayOneShot was called with a null AudioClip."); return; }
            m_OneShotsEnd = Mathf.Max(m_OneShotsEnd, Time.unscaledTime + clip.length);
        }

        private void OnEnable() { if (m_PlayOnAwake && m_Clip != null) Play(); }
        private void OnDisable() => Stop();
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer asset: exposed parameters kept by name; the snapshot last transitioned to.</summary>
    public class AudioMixer : ScriptableObject
    {
        private readonly Dictionary<string, float> m_Parameters = new Dictionary<string, float>();

        public AudioMixerSnapshot currentSnapshot { get; internal set; }

        public bool SetFloat(string name, float value) { m_Parameters[name] = value; return true; }
        public bool GetFloat(string name, out float value) => m_Parameters.TryGetValue(name, out value);
    }

    public class AudioMixerSnapshot : ScriptableObject
    {
        [SerializeField] private AudioMixer m_AudioMixer;

        /// <summary>Makes this its mixer's current snapshot (the blend time is not simulated).</summary>
        public void TransitionTo(float timeToReach)
        {
            if (m_AudioMixer != null) m_AudioMixer.currentSnapshot = this;
        }
    }
}
