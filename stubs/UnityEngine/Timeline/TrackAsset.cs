// Stand-in for UnityEngine.Timeline.TrackAsset (Unity Timeline package): a track of a timeline, holding clips in time order.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public abstract class TrackAsset : PlayableAsset
    {
        [SerializeField] internal List<TimelineClip> m_Clips = new List<TimelineClip>();

        public IEnumerable<TimelineClip> GetClips()
        {
            return m_Clips.OrderBy(c => c.start).ToArray();
        }

        /// <summary>The end of its last clip.</summary>
        public override double duration
        {
            get { return m_Clips.Count == 0 ? 0d : m_Clips.Max(c => c.end); }
        }
    }
}
