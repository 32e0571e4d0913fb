using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    /// <summary>
    /// Drives a snake from a recorded trailer timeline: the timeline animates
    /// snakeRefsCore.timelinePoint, and while SnakeController.movementType is Timeline the snake
    /// steers after that point every tick (UpdateMine), at its normal speed and turn rate.
    /// </summary>
    public class TimelineModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        [Header("Following the timeline point")]
        [Tooltip("The head aims this far ahead of the point along its forward, so it never circles a point it has reached")]
        public float lookAheadDistance = 2f;

        /// <summary>
        /// Called by SnakeController in Timeline mode: turns the head toward a spot just ahead of
        /// the timeline point and moves it forward.
        /// </summary>
        public void UpdateMine()
        {
            Transform timelinePoint = snakeRefsCore.timelinePoint;
            if (timelinePoint == null)
            {
                return;
            }

            Vector3 pointToLookAt = timelinePoint.position + (timelinePoint.forward * lookAheadDistance);
            snakeRefsCore.snakeModule.Move(pointToLookAt, false, false, true);
        }
    }
}
