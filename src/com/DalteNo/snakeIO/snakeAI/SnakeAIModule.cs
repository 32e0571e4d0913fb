/*
 * Holds the AI steering helpers shared by the snake AI states and owns their state machine. Start
 * enters the collect energy state and, for AI players, sets a random player name. UpdateMine
 * advances whichever state is active. The states first call RotateAwayFromOtherSnakes and
 * RotateAwayFromWalls, which issue a turn through the snake module and return true when they did.
 * Otherwise the states steer toward points from GetNearEnergy or the GetPointMove helpers.
 * RotateAwayFromOtherSnakes keeps a left-turn counter and a random-side mode across calls, and
 * ResetAIVars clears both.
 */
using Assets.com.cyborgAssets.finiteStateMachine.simpleFSM;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using System;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeAI
{
    public class SnakeAIModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;
        public SnakeAIRefs snakeAIRefs;
        public SimpleStateMachineCyborg simpleStateMachineCyborg;

        [Header("states")] public MoveForwardState moveForwardState;
        public WanderState wanderState;
        public CollectEnergyState collectEnergyState;
        public AIStatesEnum aiState = AIStatesEnum.None;

        public enum AIStatesEnum
        {
            None = 0,

            MoveForward = 1,
            Wander = 2,
            CollectEnergy = 3,
            AttackEnemy = 4,
            EscapeFromEnemy = 5,
        }

        /// <summary>
        /// Radius GetNearEnergy uses when no distance is passed.
        /// </summary>
        [Header("Params")] public float defaultNearEnergyRadius = 8f;

        /// <summary>
        /// Length of the capsules checked ahead of the head for other snakes; plus 3, it is also
        /// the range that triggers the escape speed near the local player.
        /// </summary>
        [Header("Cast params")] public float castDistance = 15f;
        /// <summary>
        /// Capsule radius for both other-snake checks.
        /// </summary>
        public float sphereRadius = 2f;

        public LayerMask wallLayerMask;

        public LayerMask energyLayerMask;

        public LayerMask otherSnakesLayerMask;

        #region rightThenLeftCast

        [Header("Random Cast order")] [TextArea]
        public string note = "players keeps turning right until threshold is reached, then random cast order is enabled for 240 frames";

        /// <summary>
        /// Random-side mode runs only when this flag and randomCastOrderEnabled_Local are both
        /// true; this one is the inspector switch.
        /// </summary>
        public bool randomCastOrderEnabled;
        [Header("Random cast - public for debug")] [SerializeField] bool randomCastOrderEnabled_Local;
        /// <summary>
        /// Rises each time the snake is forced to turn left, falls on right turns and on calls with
        /// no snake ahead, and resets on reaching rotatedLeftThreshold.
        /// </summary>
        [SerializeField] int rotatedLeftCount;
        /// <summary>
        /// Counts calls spent in random-side mode that got past the first capsule hit, not every
        /// frame.
        /// </summary>
        [SerializeField] int framesInRandomCastOrder;
        public int rotatedLeftThreshold = 90;
        public int targetFramesInRandomCastOrder = 240;

        [TextArea] [SerializeField] string note1 = "Rotated left count increases or decreases whenever player moves forward, right or left";
        #endregion

        [Header("pub to initialize")] [NotReorderable] [Tooltip("Array length is designed to be 1, create one empty item in the array")]
        public Collider[] raycastResults;
        RaycastHit[] wallRaycastHitsResults;

        #region unity
        void Awake()
        {
            // One-slot hit buffer reused by every wall raycast, so only one hit per ray is read.
            wallRaycastHitsResults = new RaycastHit[1];
        }
        void Start()
        {
            // The AI always starts by looking for energy; that state switches to wander by itself
            // if nothing is near.
            simpleStateMachineCyborg.ChangeState(collectEnergyState);

            if (snakeRefsCore.playerType == PlayerType.AI)
            {
                string randomName = ManagersRefs.instance.nameFromListGeneratorCyborg.GetRandomUniqueString();
                snakeRefsCore.ioPlayerData.playerName = randomName;
            }
            
        }
        #endregion
        /// <summary>
        /// can only be used if previous name is unique from random list generator
        /// </summary>
        public void TryChangeName()
        {
            // Nothing happens when the managers singleton is absent.
            if(ManagersRefs.instance == null)
            {
                return;
            }

            string randomName = ManagersRefs.instance.nameFromListGeneratorCyborg.GetRandomUniqueString();
            snakeRefsCore.ioPlayerData.playerName = randomName;
        }

        public void UpdateMine()
        {
            // Advances the active state once per call, so the states' steering runs as often as
            // this is called.
            simpleStateMachineCyborg.UpdateActiveState();
        }

        public void MoveForward()
        {
            snakeRefsCore.snakeModule.MoveForward(false);
        }

        [EditorButton]
        public bool RotateAwayFromOtherSnakes()
        {
            SnakeHeadModule snakeHead = snakeRefsCore.snakeHeadModule;
            if (snakeHead == null)
            {
                return false;
            }
            // Each call starts at the default touch rotation speed; the escape speed set below
            // overrides it only for this call's turn.
            float rotationSpeed = snakeRefsCore.snakeModule.AI_DEFAULT_TOUCH_ROTATION_SPEED;
            snakeRefsCore.snakeModule.SetTouchRotationSpeed(rotationSpeed);

            Transform[] raycastTransforms = snakeHead.aiWallRaycastOriginArray;

            // Index 0 is the forward origin. Indices 1 and 2 are used below as the right and left
            // origins, so the array needs three entries once random-side mode can run.
            Transform raycastTransformForward = raycastTransforms[0];

            bool hitOtherSnake = false;

            Vector3 rayOriginPoint = raycastTransformForward.position;
            Vector3 rayDirection = raycastTransformForward.forward;

            Vector3 capsuleStart = snakeHead.checkCapsuleOrigin.position;
            Vector3 capsuleEnd = capsuleStart + snakeHead.checkCapsuleOrigin.forward * castDistance;

            // Checks a capsule of length castDistance and radius sphereRadius in front of the
            // head, against other snakes only.
            hitOtherSnake = Physics.CheckCapsule(capsuleStart, capsuleEnd, sphereRadius, otherSnakesLayerMask);
            
            // The count can drop to -1 on the clear path below, so it is clamped back to 0 on the
            // next call.
            if(rotatedLeftCount < 0)
            {
                rotatedLeftCount = 0;
            }
            if (hitOtherSnake == false)
            {
                rotatedLeftCount--;
                return false;
            }

            // Turns faster when the local player's head is within castDistance + 3. With
            // castDistance 15 the squared limit is 18 * 18 = 324, so a head 17 units away (289)
            // triggers it and one 19 units away (361) does not.
            Vector3 dir = raycastTransformForward.position - ManagersRefs.instance.localPlayer.snakeHeadModule.transform.position;
            float sqrDistanceToLocalPlayerHead = Vector3.SqrMagnitude(dir);
            if(sqrDistanceToLocalPlayerHead <= (castDistance+3) * (castDistance+3))
            {
                rotationSpeed = snakeRefsCore.snakeModule.AI_ESCAPE_ROTATION_SPEED;
                snakeRefsCore.snakeModule.SetTouchRotationSpeed(rotationSpeed);
            }

            // The default mode always tries right first; after rotatedLeftThreshold forced left
            // turns, random-side mode is armed and the count starts over.
            if(rotatedLeftCount >= rotatedLeftThreshold)
            {
                randomCastOrderEnabled_Local = true;
                rotatedLeftCount = 0;
            }


            // detect next snake
            Transform nextRaycastOriginPoint;
            bool rotateRight = true;
            if(randomCastOrderEnabled && randomCastOrderEnabled_Local)
            {
                framesInRandomCastOrder++;

                // Random.value lies in 0..1, so right is tried about a quarter of the time and
                // left about three quarters.
                float rand = UnityEngine.Random.value;
                if (rand > 0.75f)
                {
                    nextRaycastOriginPoint = raycastTransforms[1];
                    rotateRight = true;
                }
                else
                {
                    nextRaycastOriginPoint = raycastTransforms[2];
                    rotateRight = false;
                }

                // After targetFramesInRandomCastOrder counted calls (240 by default), the mode
                // ends and both counters reset.
                if(framesInRandomCastOrder >= targetFramesInRandomCastOrder)
                {
                    randomCastOrderEnabled_Local = false;
                    rotatedLeftCount = 0;
                    framesInRandomCastOrder = 0;
                }
            }
            else
            {
                nextRaycastOriginPoint = raycastTransforms[1];
                rotateRight = true;
            }

            rayOriginPoint = nextRaycastOriginPoint.position;
            rayDirection = nextRaycastOriginPoint.forward;

            // The second capsule always starts at checkCapsuleOriginRight, whichever side was
            // chosen.
            capsuleStart = snakeHead.checkCapsuleOriginRight.position;
            capsuleEnd = capsuleStart + snakeHead.checkCapsuleOriginRight.forward * castDistance;

            hitOtherSnake = Physics.CheckCapsule(capsuleStart, capsuleEnd, sphereRadius, otherSnakesLayerMask);


            // If the chosen side is clear, the snake turns that way; a turn is issued on both
            // paths, so the method returns true whenever the first capsule hit a snake.
            if (hitOtherSnake == false)
            {
                Vector3 point;
                if (rotateRight)
                {
                    rotatedLeftCount--;
                    point = GetPointMoveRight();
                }
                else
                {
                    rotatedLeftCount++;
                    point = GetPointMoveLeft();
                }
                snakeRefsCore.snakeModule.Move(point, false, false, true);
                return true;
            }


            // If the chosen side is also blocked, the snake turns to the other side instead and
            // the count moves the opposite way.
            Vector3 oppositeSidePoint;

            if (rotateRight)
            {
                rotatedLeftCount++;
                oppositeSidePoint = GetPointMoveLeft();
            }
            else
            {
                rotatedLeftCount--;
                oppositeSidePoint = GetPointMoveRight();
            }
            snakeRefsCore.snakeModule.Move(oppositeSidePoint, false, false, true);
            return true;
        }

        [EditorButton]
        public bool RotateAwayFromWalls()
        {
            SnakeHeadModule snakeHead = snakeRefsCore.snakeHeadModule;
            if (snakeHead == null)
            {
                Debug.LogError("no head, will return from return (AI)");
                return false;
            }
            // Origins are tried in array order, and the loop stops at the first ray that hits a
            // wall within 10 units, so earlier origins take priority.
            Transform[] raycastTransforms = snakeHead.aiWallRaycastOriginArray;

            bool hit = false;

            int hitCount = 0;

            RaycastHit wallHit;


            for (int i = 0; i < raycastTransforms.Length; i++)
            {
                Vector3 rayOriginPoint = raycastTransforms[i].position;
                Vector3 rayDirection = raycastTransforms[i].forward;

                hitCount = Physics.RaycastNonAlloc(rayOriginPoint, rayDirection, wallRaycastHitsResults, 10, wallLayerMask);

                if (hitCount > 0)
                {
                    hit = true;
                }

                if (hit)
                {
                    wallHit = wallRaycastHitsResults[0];
                    // The wall normal, scaled by 50 and flattened to y = 0, is the value passed to
                    // Move as the target.
                    Vector3 hitNormal = wallHit.normal * 50;
                    hitNormal.y = 0;
                    snakeRefsCore.snakeModule.Move(hitNormal, false, false, true);
                    break;
                }
            }

            // True only when some ray hit, and in that case the turn has already been issued.
            return hit;
        }

        /// <summary>
        /// One unit ahead of the head and one unit to its left, a 45-degree diagonal;
        /// GetPointMoveRight mirrors it to the right.
        /// </summary>
        public Vector3 GetPointMoveLeft()
        {
            Transform head = snakeRefsCore.snakeModule.GetHead();

            Vector3 point = head.position + head.forward;
            point += head.right * -1f;
            return point;
        }
        public Vector3 GetPointMoveRight()
        {
            Transform head = snakeRefsCore.snakeModule.GetHead();

            Vector3 point = head.position + head.forward;
            point += head.right * 1f;
            return point;
        }
        public Vector3 GetPointMoveForward()
        {
            Transform head = snakeRefsCore.snakeModule.GetHead();

            // A point 100 units straight ahead of the head.
            Vector3 point = head.position + head.forward * 100;
            return point;
        }

        public Collider GetNearEnergy()
        {
            // Uses defaultNearEnergyRadius, which is 8 by default.
            return GetNearEnergy(defaultNearEnergyRadius);
        }

        [EditorButton]
        public Collider GetNearEnergy(float distance)
        {
            Transform head = snakeRefsCore.snakeModule.GetHead();

            Vector3 headPosition = head.position;

            int hitCount = Physics.OverlapSphereNonAlloc(headPosition, distance, raycastResults, energyLayerMask);


            // Returns the first collider in the buffer, which is not sorted by distance here, or
            // null when nothing overlaps.
            if (hitCount > 0)
            {
                return raycastResults[0];
            }

            return null;
        }


        public void ResetAIVars()
        {
            // Clears the random-side state kept by RotateAwayFromOtherSnakes.
            randomCastOrderEnabled_Local = false;
            rotatedLeftCount = 0;
            framesInRandomCastOrder = 0;
        }

        public bool didReachDestination(Vector3 destination)
        {
            Transform head = snakeRefsCore.snakeModule.GetHead();

            Vector3 dirToDestination = destination - head.position;
            float sqrDist = Vector3.SqrMagnitude(dirToDestination);

            // This is compared against the squared distance, so the real tolerance is about 0.55
            // units: 0.4 away gives 0.16 and counts as reached, while 0.6 away gives 0.36 and does
            // not.
            float sqrTolerance = 0.3f;
            if (sqrDist < sqrTolerance)
            {
                return true;
            }

            return false;
        }
    }
}
