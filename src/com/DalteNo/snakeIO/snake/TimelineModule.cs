using Assets.com.DalteNo.snakeIO.snakeSkins;
using Assets.com.DalteNo.snakeIO.trailer;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    /// <summary>
    /// Drives a snake from a recorded trailer timeline: the timeline animates
    /// snakeRefsCore.timelinePoint, and while SnakeController.movementType is Timeline the snake
    /// steers after that point every tick (UpdateMine), at its normal speed and turn rate.
    /// <para>
    /// It also holds the snake's part in the trailer, which TimelineManagerTrailerSnakeIO reads
    /// when it starts one: the start pose, speed, length, skin, whether the snake sits the trailer
    /// out, its place among the AI snakes (aiOrder) and the Animator the timeline track drives.
    /// ApplyTimelineSnakeSO fills them from the snake's TimelineSnakeSO_SnakerIO entry.
    /// </para>
    /// </summary>
    public class TimelineModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        [Header("Following the timeline point")]
        [Tooltip("The head aims this far ahead of the point along its forward, so it never circles a point it has reached")]
        public float lookAheadDistance = 2f;

        [Header("Timeline")]
        [Tooltip("Bound to this snake's track when a trailer starts; it animates the timeline point")]
        public Animator animatorMine;
        [Tooltip("AI snakes are sorted by this before they get the entries (and tracks) of a trailer, lowest first")]
        public int aiOrder;

        [Header("Trailer part - set by ApplyTimelineSnakeSO")]
        [Tooltip("Where the snake starts the trailer; the root's position at Awake until an entry is applied")]
        public Vector3 positionAwake;
        [Tooltip("How the snake faces at the start of the trailer; the root's rotation at Awake until an entry is applied")]
        public Quaternion rotationAwake = Quaternion.identity;
        public float speed = 12;
        public int maxLength = 60;
        [Tooltip("Body parts the snake is given when the trailer starts")]
        public int timelineLength = 60;
        [Tooltip("Hidden for the trailer (a snake with no entry in it is hidden too)")]
        public bool deActivateInTimelineMode;

        [Header("Skins")]
        [Tooltip("The skin the snake wears in the trailer; an entry's trailerSkin replaces it")]
        public SnakeSkinSO skinDefault;
        [Tooltip("Worn instead on green grounds, where the default skin would not stand out; none keeps the default")]
        public SnakeSkinSO skinGreenGround;

        #region unity
        /// <summary>
        /// The start pose defaults to where the snake is placed in the scene.
        /// </summary>
        void Awake()
        {
            positionAwake = transform.position;
            rotationAwake = transform.rotation;
        }
        #endregion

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

        /// <summary>
        /// Takes this snake's part from its trailer entry: start pose, speed, max length, length at
        /// the start, whether it is hidden, and its trailer skin (when the entry has one).
        /// </summary>
        public void ApplyTimelineSnakeSO(TimelineSnakeSO_SnakerIO timelineSnakeSO)
        {
            positionAwake = timelineSnakeSO.position;
            rotationAwake = Quaternion.Euler(timelineSnakeSO.eulerAngles);
            speed = timelineSnakeSO.snakeSpeed;
            maxLength = timelineSnakeSO.maxLength;
            timelineLength = timelineSnakeSO.snakeLength;
            deActivateInTimelineMode = timelineSnakeSO.deactivate;

            if (timelineSnakeSO.trailerSkin != null)
            {
                skinDefault = timelineSnakeSO.trailerSkin;
            }
        }

        /// <summary>
        /// Puts the default skin on, if the snake has one; a snake without one keeps its skin.
        /// </summary>
        public void TryApplySkinDefault()
        {
            if (skinDefault == null)
            {
                return;
            }

            ApplySkinDefault();
        }

        /// <summary>
        /// Puts the default skin on; a snake without one keeps its skin and the log says so.
        /// </summary>
        public void ApplySkinDefault()
        {
            if (skinDefault == null)
            {
                Debug.LogError("No default skin set on the timeline module, snake name = " + gameObject.name);
                return;
            }

            snakeRefsCore.snakeSkinModule.ApplySkin(skinDefault);
        }

        /// <summary>
        /// For green grounds: puts the green-ground skin on, or the default skin when there is none.
        /// </summary>
        public void ApplySkinGreenGround()
        {
            if (skinGreenGround == null)
            {
                TryApplySkinDefault();
                return;
            }

            snakeRefsCore.snakeSkinModule.ApplySkin(skinGreenGround);
        }
    }
}
