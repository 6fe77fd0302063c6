// Stand-in for Spine's Unity runtime: SkeletonDataAsset (animation names from its data file) and SkeletonAnimation.
using System;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        [SerializeField] private string[] m_AnimationNames = new string[0];
        [NonSerialized] private SkeletonData m_SkeletonData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (m_SkeletonData == null)
                m_SkeletonData = new SkeletonData(name, m_AnimationNames ?? new string[0]);
            return m_SkeletonData;
        }
    }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        [SerializeField] private string _animationName;
        public bool loop = true;
        public float timeScale = 1f;

        public AnimationState AnimationState { get; private set; }
        public bool valid { get { return AnimationState != null; } }

        // Setting the name plays it on track 0 when the built skeleton has it; it is also the animation Initialize starts with.
        public string AnimationName
        {
            // Spine's getter gives null when the skeleton is built but track 0 is empty; here the
            // stored name is returned.
            get
            {
                TrackEntry e = AnimationState?.GetCurrent(0);
                return e != null ? e.Animation.Name : _animationName;
            }
            // An empty name leaves track 0 playing here; Spine's setter clears track 0.
            set
            {
                _animationName = value;
                if (AnimationState != null && !string.IsNullOrEmpty(value) && AnimationState.Data.FindAnimation(value) != null)
                    AnimationState.SetAnimation(0, value, loop);
            }
        }

        public void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            AnimationState = null;
            if (skeletonDataAsset == null) return;
            AnimationState = new AnimationState(skeletonDataAsset.GetSkeletonData(false));
            if (!string.IsNullOrEmpty(_animationName)) AnimationState.SetAnimation(0, _animationName, loop);
        }

        void Awake() { Initialize(false); }

        void Update()
        {
            if (AnimationState != null) AnimationState.Update(Time.deltaTime * timeScale);
        }
    }
}
