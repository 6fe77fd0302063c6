// Stand-in for UnityEngine.Video's VideoPlayer and VideoClip: prepared at the end of the frame of Prepare/Play, then playing for the clip's length of simulated time.
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }

    public class VideoClip : Object
    {
        // No video data here, so the length (seconds) is a serialized value.
        [SerializeField] private double m_Length = 3.0;
        public double length { get => m_Length; set => m_Length = value; }
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event ErrorEventHandler errorReceived;

        [SerializeField] private VideoClip m_Clip;
        [SerializeField] private bool m_IsLooping;
        [SerializeField] private VideoAudioOutputMode m_AudioOutputMode = VideoAudioOutputMode.Direct;
        private readonly Dictionary<ushort, AudioSource> m_TargetAudioSources = new Dictionary<ushort, AudioSource>();

        private bool m_Preparing, m_Prepared, m_Playing, m_Hooked;
        private double m_Time;

        /// <summary>Changing the clip stops playback and drops the preparation.</summary>
        public VideoClip clip
        {
            get => m_Clip;
            set { if (m_Clip == value) return; m_Clip = value; m_Playing = m_Prepared = m_Preparing = false; m_Time = 0; }
        }
        public bool isLooping { get => m_IsLooping; set => m_IsLooping = value; }
        public VideoAudioOutputMode audioOutputMode { get => m_AudioOutputMode; set => m_AudioOutputMode = value; }
        public bool isPrepared => m_Prepared;
        /// <summary>True from Play (while it is still preparing too) until the clip ends or Stop.</summary>
        public bool isPlaying => m_Playing;
        public double time => m_Time;

        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) => m_TargetAudioSources[trackIndex] = source;

        public void Prepare()
        {
            if (m_Prepared || m_Preparing) return;
            m_Preparing = true;
            Hook();
        }

        /// <summary>Prepares first when needed; does nothing while already playing.</summary>
        public void Play()
        {
            if (m_Playing) return;
            m_Playing = true;
            if (!m_Prepared) m_Preparing = true;
            Hook();
        }

        public void Stop()
        {
            m_Playing = m_Prepared = m_Preparing = false;
            m_Time = 0;
        }

        private void OnDisable() => Stop();

        void Hook()
        {
            if (m_Hooked) return;
            m_Hooked = true;
            EngineLoop.AfterUpdate += Tick;
        }

        void Unhook()
        {
            m_Hooked = false;
            EngineLoop.AfterUpdate -= Tick;
        }

        // Once a frame while preparing or playing: finish the preparation, else advance the playback.
        void Tick()
        {
            if (this == null || !(m_Preparing || m_Playing)) { Unhook(); return; }
            if (!isActiveAndEnabled) return;
            if (m_Preparing)
            {
                m_Preparing = false;
                if (m_Clip == null)
                {
                    m_Playing = false;
                    errorReceived?.Invoke(this, "VideoPlayer cannot play: no clip is set.");
                    return;
                }
                m_Prepared = true;
                m_Time = 0;
                prepareCompleted?.Invoke(this);
                return;
            }
            if (!m_Prepared) return;
            m_Time += Time.deltaTime;
            if (m_Time < m_Clip.length) return;
            if (m_IsLooping) m_Time = m_Clip.length > 0 ? m_Time % m_Clip.length : 0;
            else { m_Playing = false; m_Time = 0; }
            loopPointReached?.Invoke(this);
        }
    }
}
