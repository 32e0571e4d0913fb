// Stand-in for UnityEngine.Playables.PlayableDirector (Unity engine): plays a timeline by game time and poses the objects bound to its tracks.
using System.Collections.Generic;
using UnityEngine.Timeline;
using UnityStandIn;

namespace UnityEngine.Playables
{
    /// <summary>
    /// While playing, time moves on by Time.deltaTime each frame, after the scripts' Update (as
    /// Unity's director update does), and the asset is evaluated at the new time: each root
    /// animation track poses the Animator bound to it. At the end of the asset the director holds,
    /// loops or stops, by extrapolationMode. A director on an inactive object, or disabled, waits.
    /// </summary>
    public class PlayableDirector : Behaviour
    {
        static readonly List<PlayableDirector> playing = new List<PlayableDirector>();

        public PlayableAsset playableAsset;
        public DirectorWrapMode extrapolationMode = DirectorWrapMode.None;
        public double initialTime;
        public double time;

        List<Object> bindingKeys = new List<Object>();
        List<Object> bindingValues = new List<Object>();

        [System.NonSerialized] PlayState playState = PlayState.Paused;

        static PlayableDirector()
        {
            EngineLoop.Updated += Tick;
            EngineLoop.Resetting += () => playing.Clear();
        }

        public PlayState state
        {
            get { return playState; }
        }

        /// <summary>The asset's duration (0 without one).</summary>
        public double duration
        {
            get { return playableAsset == null ? 0d : playableAsset.duration; }
        }

        /// <summary>Starts, or goes on from where Pause left it.</summary>
        public void Play()
        {
            if (playableAsset == null) return;
            playState = PlayState.Playing;
            if (!playing.Contains(this)) playing.Add(this);
        }

        public void Play(PlayableAsset asset)
        {
            playableAsset = asset;
            Play();
        }

        /// <summary>Stops and rewinds to initialTime; the bound objects keep their last pose.</summary>
        public void Stop()
        {
            playState = PlayState.Paused;
            playing.Remove(this);
            time = initialTime;
        }

        /// <summary>Stops the clock where it is; Play goes on from there.</summary>
        public void Pause()
        {
            playState = PlayState.Paused;
            playing.Remove(this);
        }

        /// <summary>Poses the bound objects as the asset is at the current time.</summary>
        public void Evaluate()
        {
            TimelineAsset timeline = playableAsset as TimelineAsset;
            if (timeline == null) return;
            foreach (TrackAsset track in timeline.GetRootTracks())
            {
                AnimationTrack animationTrack = track as AnimationTrack;
                Animator animator = GetGenericBinding(track) as Animator;
                if (animationTrack == null || animator == null || !animator.isActiveAndEnabled) continue;
                animationTrack.Sample(animator.gameObject, time);
            }
        }

        /// <summary>Binds a track (the key) to the object it drives.</summary>
        public void SetGenericBinding(Object key, Object value)
        {
            int i = IndexOfKey(key);
            if (i < 0)
            {
                bindingKeys.Add(key);
                bindingValues.Add(value);
            }
            else
            {
                bindingValues[i] = value;
            }
        }

        public Object GetGenericBinding(Object key)
        {
            int i = IndexOfKey(key);
            return i < 0 ? null : bindingValues[i];
        }

        int IndexOfKey(Object key)
        {
            for (int i = 0; i < bindingKeys.Count; i++)
            {
                if (ReferenceEquals(bindingKeys[i], key)) return i;
            }
            return -1;
        }

        static void Tick()
        {
            foreach (PlayableDirector director in playing.ToArray())
            {
                if (director == null)
                {
                    playing.Remove(director);
                    continue;
                }
                if (director.isActiveAndEnabled) director.Advance(Time.deltaTime);
            }
        }

        void Advance(float deltaTime)
        {
            time += deltaTime;
            double end = duration;
            if (time >= end)
            {
                if (extrapolationMode == DirectorWrapMode.Loop && end > 0d)
                {
                    time %= end;
                }
                else
                {
                    time = end;
                    if (extrapolationMode != DirectorWrapMode.Hold)
                    {
                        Evaluate();
                        Stop();
                        return;
                    }
                }
            }
            Evaluate();
        }
    }
}
