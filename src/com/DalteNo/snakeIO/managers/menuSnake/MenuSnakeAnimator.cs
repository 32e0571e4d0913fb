/*
 * Animates the main-menu snake: the first entry of bodyPartsParents is the head and is tweened
 * back and forth toward headRightPoint, while Update makes each later part ease toward the part
 * before it in position and rotation. Parts are processed in list order, so each one follows its
 * predecessor's position as already updated this frame.
 */
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.menuSnake
{
    /// <summary>
    /// Animates menu snake
    /// </summary>
    public class MenuSnakeAnimator : MonoBehaviour
    {
        public MenuSnakeManager menuSnakeManager;

        public bool zeroX;
        public bool zeroZ;

        public Transform headRightPoint;

        public Ease ease;
        public List<Transform> bodyPartsParents;

        public float duration = 0.25f;

        public void DisableHeadMovement()
        {
            var headParent = bodyPartsParents[0];

            // Rewinds the parent that StartHeadMovement tweens, and lets it start again.
            headParent.DORewind(true);
            headMovementStarted = false;

        }
        bool headMovementStarted = false;
        [EditorButton]
        public void StartHeadMovement()
        {
            // The flag keeps repeated presses from stacking another endless yo-yo tween on the
            // head; DisableHeadMovement clears it.
            if (headMovementStarted)
                return;
            headMovementStarted = true;

            var headParent = bodyPartsParents[0];

            headParent.DORewind(true);
            headParent.DOMove(headRightPoint.position,duration).SetLoops(-1, LoopType.Yoyo).SetEase(ease);
        }

        public void Update()
        {
            menuSnakeManager.snakeRefsCore.snakeModule.GraduallyLookAtPointToLookAtRotation();
            int partsCount = bodyPartsParents.Count;

            Transform part, previousPart;
            float speed = menuSnakeManager.snakeRefsCore.snakeModule.Speed;
            // Step fraction grows with speed and frame time and shrinks with minDistanceToHead:
            // 0.016 s, distance 0.5 and speed 5 give 0.16; the cap of 0.5 keeps a long frame from
            // moving a part more than halfway.
            float t = Time.smoothDeltaTime  / menuSnakeManager.snakeRefsCore.snakeModule.minDistanceToHead*speed;

            if (t > 0.5f)
            {
                t = 0.5f;
            }

            Vector3 targetPosition;
            for (int i = 1; i < partsCount; i++)
            {
                part = bodyPartsParents[i];
                previousPart = bodyPartsParents[i - 1];
                targetPosition = previousPart.position;
                targetPosition.y = 0;
                // When set, the part keeps its own x (zeroZ keeps its own z), so it follows only
                // along the other axis; y is always pulled to 0.
                if (zeroX)
                {
                    targetPosition.x = part.position.x;
                }
                if(zeroZ)
                {
                    targetPosition.z = part.position.z;
                }

                part.position = Vector3.Slerp(part.position, targetPosition, t);
                part.rotation = Quaternion.Slerp(part.rotation, previousPart.rotation, t);
            }
        }
    }
}
