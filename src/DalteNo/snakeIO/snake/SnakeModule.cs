/*
 * Moves one snake: the head is steered and translated on the XZ plane, and the body pieces are
 * then made to follow it. When autoCreateHead is set, Start swaps any preset pieces for a new head
 * made from the prefab, grows the snake beginSize times through the size module, and fills a
 * position buffer with the head's start position. Callers steer through the Move overloads, which
 * pick base or boosted speed, aim the head, and then run one of two follow strategies: this
 * class's own slerp chain, or the move-head-only module. bodyParts and snakeBodyParts are parallel
 * lists with the head at index 0, and other modules reorder both of them.
 */
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.dataTypes.arrays;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.DalteNo.snakeIO.snake
{
    public class SnakeModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        public Transform headPoint;

        [TextArea()]
        public string note = "- if there is jitter: ensure the game is at 60 fps & in full screen, ( if scene view is showing, it really destroys fps )";

        [Header("Set By Remote Settings")]
        public float AIMaximumSpeed = 16;
        [Tooltip("Used to avoid walls & collect energy")]
        public float AI_DEFAULT_TOUCH_ROTATION_SPEED = 400;
        [Tooltip("Used to avoid other snakes")]
        public float AI_ESCAPE_ROTATION_SPEED = 300;
        [SerializeField]
        float speed = 10;
        /// <summary>
        /// The setter recomputes the boosted speed so it stays proportional, for example 10 × 1.7 =
        /// 17. Writing the backing field directly leaves doubleSpeedValue stale until
        /// UpdateDoubleSpeed runs.
        /// </summary>
        public float Speed
        {
            get { return speed; }
            set
            {
                speed = value;
                UpdateDoubleSpeed();

            }
        }

        public float doubleSpeedRatio = 1.7f;


        [Tooltip("Used by SnakeSizeManager.cs to limit speed when eating energy")]
        public float maximumSpeed = 17;

        [Header("Auto")]
        public float doubleSpeedValue = 17;

        [Header("Auto assigned At Awake")]
        public float minDistanceToHeadAwake = 0.25f;
        public float minRecordDistanceAwake = 0.1f;
        public float distanceBetweenPiecesAwake = 1f;

        [Header("Lerp body parts movement")]
        public bool lerpBodyPieces;

        [NotReorderable]
        public List<Transform> bodyParts;
        [NotReorderable]

        public List<SnakeBodyPart> snakeBodyParts;
        public int beginSize;
        /// <summary>
        /// Capacity of the position buffer built in Start; every slot of the buffer starts out
        /// holding the head's position.
        /// </summary>
        public int fakeListLength = 5000;

        [Header("Movement")]
        public SnakeMovementEnum snakeMovementType;
        public LerpBodyPartsMethod lerpBodyPartsMethod;
        [Header("Gradual rotation")]
        [Tooltip("Only works if movementType != arrows")]
        public bool gradualRotation= true;
        [Tooltip("actual value used in calculations - also used for local player")]
        [SerializeField]
        float touchRotationSpeed = 400;
        public bool zeroVelocityEveryFrame = true;
        /// <summary>
        /// Helper transform that is placed at the head's XZ position and aimed at the target.
        /// Update turns the real head toward its rotation a limited amount each frame.
        /// </summary>
        public Transform pointToLookAtGradually;
        Quaternion targetRotation;

        [Tooltip("Used for arrows")]
        public float rotationSpeed = 50;

        [Header("Depricated - i think")]
        public bool moveByRigidbody;

        [Header("Pricese algorithm")]
        public bool usePreciseAlgorithm;
        public FakeListArrayVector3Cyborg positionsListFake;
        public float minDistanceToHead = 0.25f;
        public bool autoCreateHead = true;

        [Header("Editor params")]
        public bool testAddHeadRemoveOld = true;

        Vector3 previousHeadPos;
        float dis;

        Transform curBodyPart;
        Transform prevBodyPart;

        public float minRecordDistance = 0.1f;
        public float distanceBetweenPieces = 1f;

        Rigidbody headRigidBody;

        Vector3 startPosition;

        #region 

        public void UpdateDoubleSpeed()
        {
            // Example: ratio 1.7 with Speed 10 gives 17.
            doubleSpeedValue = doubleSpeedRatio * Speed;
        }

        void Awake()
        {
            minDistanceToHeadAwake = minDistanceToHead;
            minRecordDistanceAwake = minRecordDistance;
            distanceBetweenPiecesAwake = distanceBetweenPieces;

            // Property setters do not run for serialized values, so the boosted speed is synced
            // once here from the serialized speed.
            UpdateDoubleSpeed();
        }

        [EditorButton]
        void InitializeFirstPieceAsHead()
        {
            InitializeHead(bodyParts[0].gameObject);
        }

        /// <summary>
        /// Copies the head's references into snakeRefsCore and caches its rigidbody. Move needs
        /// headRigidBody, so this must run before any movement.
        /// </summary>
        void InitializeHead(GameObject headGameObject)
        {
            SnakeHeadModule headModule = headGameObject.GetComponent<SnakeHeadModule>();
            headModule.Initialize(snakeRefsCore);
            // ==  set it in snake refs module
            snakeRefsCore.snakeHeadModule = headModule;
            snakeRefsCore.snakeHeadVFX = headModule.GetComponent<SnakeHeadVFX>();

            headRigidBody = headModule.GetComponent<Rigidbody>();
        }


        [EditorButton]
        void TestAddHead()
        {
            if (snakeRefsCore.snakeHeadModule != null)
                snakeRefsCore.snakeHeadModule.gameObject.SetActive(false);

            GameObject newHead = Instantiate(snakeRefsCore.headPrefab, transform);

            newHead.transform.position = headPoint.position;

            if (testAddHeadRemoveOld && bodyParts.Count > 0)
                bodyParts[0] = newHead.transform;
            else
                bodyParts.Add(newHead.transform);


            if (testAddHeadRemoveOld && snakeBodyParts.Count > 0)
                snakeBodyParts[0] = newHead.GetComponent<SnakeBodyPart>();
            else
                snakeBodyParts.Add(newHead.GetComponent<SnakeBodyPart>());

            InitializeHead(newHead);
        }
        #endregion

        void Start()
        {
            if (autoCreateHead)
            {
                // Preset pieces are only deactivated. Both lists are then cleared so that the new
                // head becomes index 0 in each.
                for (int i = 0; i < bodyParts.Count; i++)
                {
                    if (bodyParts[i] != null)
                        bodyParts[i].gameObject.SetActive(false);
                }

                bodyParts.Clear();
                snakeBodyParts.Clear();
                GameObject newHead = Instantiate(snakeRefsCore.headPrefab, transform);
                SnakeHeadModule snakeHeadModule = newHead.GetComponent<SnakeHeadModule>();
                newHead.transform.position = headPoint.position;
                bodyParts.Add(newHead.transform);
                snakeBodyParts.Add(snakeHeadModule.snakeBodyPart);

                InitializeHead(newHead);

                if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
                {
                    // The camera follows the head's 3D model transform rather than the head root.
                    CameraFollowCyborg.instance.target = snakeHeadModule.snakeHead3DModelTransform;
                    CameraFollowCyborg.instance.StartMine();
                }
            }

            // apply random skin for AI
            if (snakeRefsCore.playerType == PlayerType.AI)
                snakeRefsCore.snakeSkinModule.ApplySkinRandom();



            // == set the size of this body piece as 0
            SnakeBodyPart snakeBodyPart = bodyParts[0].gameObject.GetComponent<SnakeBodyPart>();
            // This runs even when no head was auto-created, so bodyParts must already hold at
            // least one piece here.
            snakeBodyPart.indexInArray = 0;
            snakeBodyPart.snakeRefsCore = snakeRefsCore;

            // Growth is done by the size module, once per unit of beginSize. A value of zero or
            // less leaves only the head.
            for (int i = 0; i < beginSize; i++)
            {
                snakeRefsCore.snakeSizeModule.AddBodyPart();
            }

            previousHeadPos = bodyParts[0].position;

            // Every slot is filled with the head's start position, so the buffer holds no default
            // positions.
            positionsListFake = new FakeListArrayVector3Cyborg(fakeListLength);
            for (int i = 0; i < positionsListFake.length; i++)
            {
                positionsListFake.AddItem(bodyParts[0].position);
            }


            // The rigidbody is fetched again from whatever piece is now at index 0.
            headRigidBody = bodyParts[0].GetComponent<Rigidbody>();

            startPosition = bodyParts[0].position;

        }

        #region Move


        /// <summary>
        /// Teleports the snake by moving the head and then stacking every other piece on the
        /// target. On the transform path the head keeps its own y, while body pieces take the
        /// target's y. SyncTransforms is called so that physics sees the new positions this frame
        /// when automatic syncing is off.
        /// </summary>
        public void MoveSnakeToImmediate(Vector3 targetPosition)
        {

            MoveHeadOnlyTo(targetPosition);

            for (int i = 1; i < bodyParts.Count; i++)
                bodyParts[i].position = targetPosition;

            if (!Physics.autoSyncTransforms)
                Physics.SyncTransforms();

        }
        /// <summary>
        /// Turns a 2D stick direction into a world target by using the camera's forward and right
        /// vectors, then pushes the target 5 more units along that direction. Example: uiDirection
        /// (0,1) gives the head position + 6 × camera forward. A zero direction normalizes to zero,
        /// so the target equals the head position.
        /// </summary>
        public void MoveLookAtUIDirectionFromCamera(Vector2 uiDirection, bool doubleSpeed)
        {

            Vector3 targetLookAtPosition = bodyParts[0].position;

            Vector3 targetLookAtPosAndY = ManagersRefs.instance.mainCamera.transform.forward * uiDirection.y;
            targetLookAtPosAndY += ManagersRefs.instance.mainCamera.transform.right * uiDirection.x;
            targetLookAtPosAndY += (targetLookAtPosAndY.normalized * 5f);

            targetLookAtPosition += targetLookAtPosAndY;

            Move(targetLookAtPosition, false, doubleSpeed);
        }

        /// <summary>
        /// Maps x to world X and y to world Z around the head. The magnitude only changes how far
        /// away the target is, not the heading, and boost is never requested here.
        /// </summary>
        public void MoveLookAtDirectionFromHead(Vector2 direction)
        {
            Vector3 targetLookAtPosition = bodyParts[0].position;
            targetLookAtPosition.x += direction.x;
            targetLookAtPosition.z += direction.y;
            Move(targetLookAtPosition, false);
        }

        public Transform GetHead()
        {
            return bodyParts[0];
        }

        /// <summary>
        /// Used by AI moles snake
        /// </summary>
        /// <param name="doubleSpeed"></param>
        public void MoveForward(bool doubleSpeed = false)
        {
            // A target 2 units straight ahead keeps the current heading while moving.
            Vector3 target = bodyParts[0].transform.position + (bodyParts[0].transform.forward * 2f);
            Move(target, false, doubleSpeed);
        }

        void Update()
        {
            // In arrows mode Move turns the head directly, so the gradual turn is skipped.
            if (snakeRefsCore.snakeController.movementType == SnakeController.MovementTypeEnum.arrows)
                return;

            if (gradualRotation)
            {
                // RotateTowards caps the turn per frame. Example: 400°/s at 60 fps is about 6.7°
                // per frame.
                bodyParts[0].rotation = Quaternion.RotateTowards(bodyParts[0].rotation, pointToLookAtGradually.rotation, touchRotationSpeed * Time.deltaTime);
            }
        }

        public void GraduallyLookAtPointToLookAtRotation()
        {
            // Performs the same capped step on demand. If it is called in a frame when Update also
            // turns the head, the head turns twice that frame.
            bodyParts[0].rotation = Quaternion.RotateTowards(bodyParts[0].rotation, pointToLookAtGradually.rotation, touchRotationSpeed * Time.deltaTime);
        }


        void FixedUpdate()
        {

            if (!zeroVelocityEveryFrame) return;
            if (snakeRefsCore.snakeHeadModule == null) return;

            // Both velocities are reset only when the linear velocity is non-zero. An angular
            // velocity on its own is left as it is.
            if (snakeRefsCore.snakeHeadModule.rigidbodyMine.velocity != Vector3.zero)
            {
                snakeRefsCore.snakeHeadModule.rigidbodyMine.velocity = Vector3.zero;
                snakeRefsCore.snakeHeadModule.rigidbodyMine.angularVelocity = Vector3.zero;
            }
        }

        public void SetTouchRotationSpeed(float newTouchRotationSpeed)
        {
            this.touchRotationSpeed = newTouchRotationSpeed;
        }

        public float GetTouchRotationSpeed()
        {
            return this.touchRotationSpeed;
        }

        /// <summary>
        /// Used by local player & AI
        /// </summary>
        /// <param name="pointToLookAt"></param>
        /// <param name="handleArrowsInput"></param>
        /// <param name="doubleSpeed"></param>
        /// <param name="updateHeadPosition"></param>
        public void Move(Vector3 pointToLookAt, bool handleArrowsInput = false, bool doubleSpeed = false, bool updateHeadPosition = true)
        {
            // Passes the current touchRotationSpeed, so the rotation speed ends up unchanged.
            Move(
                pointToLookAt,
                touchRotationSpeed,
                handleArrowsInput,
                doubleSpeed,
                updateHeadPosition

            );

        }

        /// <summary>
        /// Used by local player & AI
        /// </summary>
        /// <param name="pointToLookAt"></param>
        /// <param name="newTouchRotationSpeed"></param>
        /// <param name="handleArrowsInput"></param>
        /// <param name="doubleSpeed"></param>
        /// <param name="updateHeadPosition"></param>
        public void Move(Vector3 pointToLookAt, float newTouchRotationSpeed, bool handleArrowsInput = false, bool doubleSpeed = false,
             bool updateHeadPosition = true)
        {
            // Boost comes from the doubleSpeed flag in stick mode and from holding W in arrows
            // mode. In arrows mode the doubleSpeed argument is ignored.
            float speedScaler = Speed;
            if (!handleArrowsInput)
            {
                // == double speed only allowed for joystick movement not arrow key movement
                if (doubleSpeed)
                    speedScaler = doubleSpeedValue;
            }
            else
            {
                if (Input.GetKey(KeyCode.W))
                    speedScaler = doubleSpeedValue;
            }


            if (!handleArrowsInput)
            {

                // The local player's arrow indicator is aimed at the target, raised to head
                // height.
                if (snakeRefsCore.playerType == PlayerType.LocalPlayer && pointToLookAt != transform.position)
                {

                    pointToLookAt.y = bodyParts[0].position.y;
                    snakeRefsCore.snakeArrowController.ArrowLookAt(pointToLookAt);

                }

                // Aiming is skipped when the target equals this module's own transform position.
                if (pointToLookAt != transform.position)
                {

                    if (gradualRotation)
                    {
                        // The helper is placed at y 0 and the target is flattened to y 0, so
                        // LookAt produces a pure yaw. The actual turning of the head happens in
                        // Update.
                        Vector3 gradualTarget = bodyParts[0].position;
                        gradualTarget.y = 0;
                        pointToLookAtGradually.position = gradualTarget;

                        pointToLookAt.y = 0;
                        pointToLookAtGradually.LookAt(pointToLookAt);
                    }
                    else
                    {
                        // Without gradual rotation the head snaps to face the target at its own
                        // height.
                        pointToLookAt.y = bodyParts[0].position.y;
                        bodyParts[0].LookAt(pointToLookAt);
                    }

                }

            }

            if (handleArrowsInput && Input.GetAxis("Horizontal") != 0)
                bodyParts[0].transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime * Input.GetAxis("Horizontal"));

            snakeRefsCore.openHeadTriggerTransform.rotation = bodyParts[0].rotation;

            Vector3 translation = Vector3.zero;

            if (updateHeadPosition)
            {

                // Example: Speed 10 with smoothDeltaTime 0.0167 moves about 0.167 units; boosted
                // to 17 it moves about 0.283 units. When updateHeadPosition is false, translation
                // stays zero, so the move-head-only module counts no distance.
                translation = (bodyParts[0].forward * speedScaler * Time.smoothDeltaTime);

                translation.y = 0;

                MoveHeadOnlyTo(translation + headRigidBody.position);


            }

            if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
            {
                snakeRefsCore.snakeArrowController.transform.position = translation + headRigidBody.position;
                snakeRefsCore.snakeArrowController.UpdateArrowZ();
            }

            // The new rotation speed is stored after aiming, so it first takes effect in the next
            // gradual turn.
            touchRotationSpeed = newTouchRotationSpeed;

            switch (snakeMovementType)
            {
                case SnakeMovementEnum.lerpBodyParts:
                    UpdateBodyPartsTransform();
                    break;

                case SnakeMovementEnum.onlyHeadMoves:
                    snakeRefsCore.snakeModule_MoveHeadOnly.UpdateBodyPartsTransform(translation);
                    break;
            }


        }

        /// <summary>
        /// Each piece slerps toward its predecessor's XZ position at y 0 and toward its rotation.
        /// The chain runs from index 1 toward the tail, so each piece chases a predecessor that has
        /// already moved this frame. The step uses the base Speed: for example, 0.0167 / 0.25 × 10
        /// ≈ 0.67, which is capped to 0.5.
        /// </summary>
        public void UpdateBodyPartsTransform()
        {
            float speedScaler = Speed;

            float t = (Time.smoothDeltaTime / minDistanceToHead) * speedScaler;
            if (t > 0.5f)
            {
                t = 0.5f;
            }


            int bodyCount = bodyParts.Count;

            switch (lerpBodyPartsMethod)
            {
                case LerpBodyPartsMethod.transform:
                    Vector3 prevBodyPartPosAndY;

                    for (int i = 1; i < bodyCount; i++)
                    {
                        curBodyPart = bodyParts[i];
                        prevBodyPart = bodyParts[i - 1];



                        prevBodyPartPosAndY = prevBodyPart.position;
                        prevBodyPartPosAndY.y = 0;
                        curBodyPart.position = Vector3.Slerp(curBodyPart.position, prevBodyPartPosAndY, t);
                        curBodyPart.rotation = Quaternion.Slerp(curBodyPart.rotation, prevBodyPart.rotation, t);
                    }
                    break;

                case LerpBodyPartsMethod.rigidbodyPosition:

                    for (int i = 1; i < bodyCount; i++)
                    {
                        SnakeBodyPart curSnakeBodyPart = snakeBodyParts[i];
                        SnakeBodyPart prevSnakeBodyPart = snakeBodyParts[i - 1];

                        prevBodyPartPosAndY = prevSnakeBodyPart.rigidbodyMine.position;
                        prevBodyPartPosAndY.y = 0;
                        curSnakeBodyPart.rigidbodyMine.position = Vector3.Slerp(curSnakeBodyPart.rigidbodyMine.position, prevBodyPartPosAndY, t);
                        curSnakeBodyPart.rigidbodyMine.rotation = Quaternion.Slerp(curSnakeBodyPart.rigidbodyMine.rotation, prevSnakeBodyPart.rigidbodyMine.rotation, t);

                    }

                    break;

                case LerpBodyPartsMethod.rigidbodyMovePosition:

                    for (int i = 1; i < bodyCount; i++)
                    {
                        SnakeBodyPart curSnakeBodyPart = snakeBodyParts[i];
                        SnakeBodyPart prevSnakeBodyPart = snakeBodyParts[i - 1];


                        prevBodyPartPosAndY = prevSnakeBodyPart.rigidbodyMine.position;
                        prevBodyPartPosAndY.y = 0;
                        curSnakeBodyPart.rigidbodyMine.MovePosition(Vector3.Slerp(curSnakeBodyPart.rigidbodyMine.position, prevBodyPartPosAndY, t));
                        curSnakeBodyPart.rigidbodyMine.MoveRotation(Quaternion.Slerp(curSnakeBodyPart.rigidbodyMine.rotation, prevSnakeBodyPart.rigidbodyMine.rotation, t));
                    }

                    break;

            }


        }

        void MoveHeadOnlyTo(Vector3 targetPos)
        {

            // The rigidbody path keeps the target's y. The transform path zeroes the vertical
            // delta, so the head keeps its current height.
            if (moveByRigidbody)
                headRigidBody.MovePosition(targetPos);
            else
            {
                Vector3 translation = targetPos - bodyParts[0].position;
                translation.y = 0;

                bodyParts[0].Translate(translation, Space.World);

            }
        }


        [EditorButton]
        void TestMoveSnakeTo0()
        {
            MoveSnakeToImmediate(Vector3.zero);
        }

        #endregion
    }

}
