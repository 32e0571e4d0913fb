/*
 * Holds references to a snake head's colliders, transforms and helper components. Initialize hands
 * the owning SnakeRefsCore to the front collider, the back collider and the head's body part.
 * SnakeHeadCollision compares those refs to tell this snake's own colliders from other snakes' and
 * to credit the right killer.
 */
using Assets.com.cyborgAssets.callbacks.physics;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.ioGames.crown;
using DG.Tweening;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeHeadModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;
        public OnCollisionEnterCallbackCyborg onCollisionCallback;
        public OnTriggerEnterCallbackCyborg onTriggerEnterCallbackCyborg;
        public Transform dustParticlesPoint;
        public Transform snakeHead3DModelTransform;
        public SnakeHeadFrontCollider snakeHeadFrontCollider;
        public SnakeHeadBackCollider snakeHeadBackCollider;
        /// <summary>
        /// Eaten objects fly to energyTweenToPoint, and collect particles are emitted at
        /// dustParticlesPoint.
        /// </summary>
        public Transform energyTweenToPoint;
        public Rigidbody rigidbodyMine;
        public Transform arrowPoint;
        public Transform skinParent;
        public Transform skinTransform;
        public SnakeBodyPart snakeBodyPart;
        public CrownModuleCyborg crownModuleCyborg;
        public Transform startScaleTransform;
        public SnakeHeadCollision snakeHeadCollision;

        [Header("AI")]
        public Transform aiWallRaycastOrigin;
        public Transform checkCapsuleOrigin;
        public Transform checkCapsuleOriginRight;
        public Transform checkCapsuleOriginLeft;

        [Tooltip("Must be [0] Center, [1] Right, [2] Left")]
        public Transform[] aiWallRaycastOriginArray;

        public void Initialize(SnakeRefsCore _snakeRefsCore)
        {
            snakeRefsCore = _snakeRefsCore;
            snakeHeadFrontCollider.snakeRefsCore = _snakeRefsCore;
            snakeHeadBackCollider.snakeRefsCore = _snakeRefsCore;
            snakeBodyPart.snakeRefsCore = _snakeRefsCore;
        }
    }
}
