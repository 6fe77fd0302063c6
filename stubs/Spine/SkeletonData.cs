// Stand-in for the Spine runtime's skeleton data, animations and animation state (names and tracks only, no posing).
using System;
using System.Collections.Generic;

namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items;
        public int Count;
        public ExposedList(IEnumerable<T> items) { Items = new List<T>(items).ToArray(); Count = Items.Length; }
    }

    public class Animation
    {
        public string Name { get; }
        public Animation(string name) { Name = name; }
        public override string ToString() { return Name; }
    }

    public class SkeletonData
    {
        public string Name;
        public ExposedList<Animation> Animations;

        public SkeletonData(string name, IEnumerable<string> animationNames)
        {
            Name = name;
            var list = new List<Animation>();
            foreach (string n in animationNames) list.Add(new Animation(n));
            Animations = new ExposedList<Animation>(list);
        }

        /// <summary>
        /// A null name just finds nothing here; Spine's FindAnimation throws ArgumentNullException.
        /// </summary>
        public Animation FindAnimation(string animationName)
        {
            for (int i = 0; i < Animations.Count; i++)
                if (Animations.Items[i].Name == animationName) return Animations.Items[i];
            return null;
        }
    }

    public class TrackEntry
    {
        public int TrackIndex;
        public Animation Animation;
        public bool Loop;
        public float TrackTime;
    }

    public class AnimationState
    {
        readonly SkeletonData m_Data;
        readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();
        public float TimeScale = 1f;

        public SkeletonData Data { get { return m_Data; } }
        public AnimationState(SkeletonData data) { m_Data = data; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation anim = m_Data.FindAnimation(animationName);
            if (anim == null) throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            var entry = new TrackEntry { TrackIndex = trackIndex, Animation = anim, Loop = loop };
            m_Tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) { return m_Tracks.TryGetValue(trackIndex, out TrackEntry e) ? e : null; }

        /// <summary>
        /// Only TrackTime advances; Spine's update also handles mixing and queued entries.
        /// </summary>
        public void Update(float delta)
        {
            foreach (TrackEntry e in m_Tracks.Values) e.TrackTime += delta * TimeScale;
        }
    }
}
