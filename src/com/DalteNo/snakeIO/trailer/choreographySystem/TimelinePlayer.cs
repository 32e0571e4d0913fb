/*
 * Starts trailer timelines after a delay by forwarding the chosen timeline asset and delay to the
 * timeline manager reached through trailerRefs. Each public starter is bound to one assigned asset
 * field.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Assets.com.DalteNo.snakeIO.trailer.choreographySystem
{
    public class TimelinePlayer : MonoBehaviour
    {
        public TrailerRefs trailerRefs;

        [Header("Timeline Scriptable Objects")]
        public TimelineSO_SnakeIO t_1_firstTimeline;
        public TimelineSO_SnakeIO t_3_kill5SnakesTimeline;
        public TimelineSO_SnakeIO t_5_kill5SnakesTimeline;

        public void Start_1_FirstTimeline(float _delay)
        {
            StartTimelineWithDelay(_delay, t_1_firstTimeline);
        }

        public void Start_5_Kill5SnakesTimeline(float _delay)
        {
            StartTimelineWithDelay(_delay, t_5_kill5SnakesTimeline);
        }

        /// <summary>
        /// Both starters pass through here, and the delay is handed to the manager unchanged.
        /// </summary>
        private void StartTimelineWithDelay(float _delay, TimelineSO_SnakeIO timelineSO)
        {
            trailerRefs.timelineManagerTrailerSnakeIO.StartTimelineWithDelay(_delay, timelineSO);
        }
    }
}
