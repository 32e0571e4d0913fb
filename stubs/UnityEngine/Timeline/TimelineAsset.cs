// Stand-in for UnityEngine.Timeline.TimelineAsset (Unity Timeline package): the root tracks of a timeline, in order.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class TimelineAsset : PlayableAsset
    {
        [SerializeField] List<TrackAsset> m_Tracks = new List<TrackAsset>();

        /// <summary>The root tracks, in the order they were created (as the Timeline window lists them).</summary>
        public IEnumerable<TrackAsset> GetRootTracks()
        {
            return m_Tracks.ToArray();
        }

        /// <summary>Adds a root track at the end of the list.</summary>
        public T CreateTrack<T>(string trackName) where T : TrackAsset, new()
        {
            T track = CreateInstance<T>();
            track.name = trackName ?? "";
            m_Tracks.Add(track);
            return track;
        }

        /// <summary>The end of the last clip of any track.</summary>
        public override double duration
        {
            get { return m_Tracks.Count == 0 ? 0d : m_Tracks.Max(t => t.duration); }
        }
    }
}
