// Stand-in for UnityEngine.Timeline.AnimationTrack (Unity Timeline package): animation clips that pose the Animator bound to the track.
using System.Linq;

namespace UnityEngine.Timeline
{
    public class AnimationTrack : TrackAsset
    {
        /// <summary>Adds a clip after the last one on the track, as long as the animation.</summary>
        public TimelineClip CreateClip(AnimationClip clip)
        {
            TimelineClip timelineClip = new TimelineClip(clip);
            timelineClip.displayName = clip == null ? "" : clip.name;
            timelineClip.start = duration;
            timelineClip.duration = clip == null ? 0d : clip.length;
            m_Clips.Add(timelineClip);
            return timelineClip;
        }

        /// <summary>
        /// Poses <paramref name="go"/> with the clip under <paramref name="time"/>; after the last
        /// clip the track holds that clip's last pose, before or between clips it leaves the pose.
        /// </summary>
        internal void Sample(GameObject go, double time)
        {
            TimelineClip[] clips = GetClips().Where(c => c.animationClip != null).ToArray();
            if (clips.Length == 0) return;
            TimelineClip current = clips.LastOrDefault(c => c.start <= time && time <= c.end);
            double local;
            if (current != null)
            {
                local = time - current.start;
            }
            else
            {
                current = clips.OrderBy(c => c.end).Last();
                if (time < current.end) return;
                local = current.duration;
            }
            current.animationClip.SampleAnimation(go, (float)(local + current.clipIn));
        }
    }
}
