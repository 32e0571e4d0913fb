// Stand-in for UnityEngine.Timeline.TimelineClip (Unity Timeline package): a clip placed on a track.
using System;

namespace UnityEngine.Timeline
{
    [Serializable]
    public class TimelineClip
    {
        public string displayName;
        /// <summary>Where the clip begins on the timeline, in seconds.</summary>
        public double start;
        public double duration;
        /// <summary>How far into the animation clip it begins.</summary>
        public double clipIn;

        [SerializeField] AnimationClip m_AnimationClip;

        internal TimelineClip(AnimationClip clip)
        {
            m_AnimationClip = clip;
        }

        public AnimationClip animationClip
        {
            get { return m_AnimationClip; }
        }

        public double end
        {
            get { return start + duration; }
        }
    }
}
