/*
 * Plays a short scale pulse when a snake eats. The head skin swells by a fixed amount and shrinks
 * back, then a wave runs down the body, each part starting a little later than the one before.
 * Calls closer together than minTimeBetweenVFX are dropped, so one pulse's tweens don't stack on
 * the next.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeEatingVFX : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        public int pulseBodyPartsCount = 15;

        [Header("Head params")]
        public Ease headEase;
        public float headScaleUpDuration = 0.2f;
        public float headScaleUpRelativeAddition = 0.3f;

        private float vfxStartTime;

        [Header("Body params")]
        public Ease ease;
        public float scaleUpDuration = 0.2f;
        public float scaleUpMultiplier = 2f;

        [Header("set to bigger than 'scale up duration * 2'  to avoid scale getting bigger")]

        public float minTimeBetweenVFX = 0.5f;
        public float delayForNextBodyPart = 0.1f;

        private Vector3 headStartScale;
        private Tween headTweener;
        [System.NonSerialized]
        public Vector3 bodyStartScale;

        [EditorButton]
        public void PlayEatingVFX()
        {
            float timeSinceLastVFX = Time.timeSinceLevelLoad - vfxStartTime;
            if (timeSinceLastVFX < minTimeBetweenVFX) { return; }

            vfxStartTime = Time.timeSinceLevelLoad;

            var snakeBodyParts = snakeRefsCore.snakeModule.snakeBodyParts;
            var snakeHeadModule = snakeRefsCore.snakeHeadModule;

            var headSkinTransform = snakeHeadModule.skinTransform;
            // Captured on the first call only, while x is still zero, and restored before every
            // pulse, so an interrupted head tween doesn't shift the base scale.
            if (headStartScale.x == 0f)
            {
                headStartScale = headSkinTransform.localScale;
            }
            headSkinTransform.localScale = headStartScale;
            // The addition is taken from x, and DOScale with a float scales every axis to it. For
            // example, a start of 1 and an addition of 0.3 tween to 1.3 and back (two Yoyo loops).
            float headUpScale = headStartScale.x + headScaleUpRelativeAddition;
            headTweener = headSkinTransform.DOScale(headUpScale, headScaleUpDuration).SetLoops(2, LoopType.Yoyo).SetEase(headEase);

            //AT LEAST 1 AND SNAKE SKIN
            if (snakeBodyParts.Count < 2)
            {
                return;
            }

            // With the default cap of 15 and a 40-part snake, parts 1 to 14 pulse. Part i waits i
            // * delayForNextBodyPart, so part 3 starts 0.3 s in.
            int pulseCount = Mathf.Min(snakeBodyParts.Count, pulseBodyPartsCount);

            var bodyPart = snakeBodyParts[1];
            var bodyPartTransform = bodyPart.bodyMeshRenderer.transform;
            // The target is taken once from part 1's current scale and shared by every part in the
            // wave.
            Vector3 bodyPartUpScale = bodyPartTransform.localScale * scaleUpMultiplier;
            float delay = 0f;

            for (int i = 1; i < pulseCount; i++)
            {
                bodyPart = snakeBodyParts[i];
                bodyPartTransform = bodyPart.bodyMeshRenderer.transform;
                //RESETING FIRST..........
                delay = i * delayForNextBodyPart;

                // Each part snaps to bodyStartScale before its tween. bodyStartScale is not
                // serialized, so it has to be assigned at runtime before this runs.
                bodyPartTransform.localScale = bodyStartScale;

                bodyPartTransform.DOScale(bodyPartUpScale, scaleUpDuration).SetDelay(delay).SetLoops(2, LoopType.Yoyo).SetEase(ease);
            }
        }

        /// <summary>
        /// DOComplete jumps any running tweens on the part's mesh transform straight to their end
        /// state.
        /// </summary>
        public void FinishBodyPartTweens(SnakeBodyPart bodyPart)
        {
            bodyPart.bodyMeshRenderer.transform.DOComplete();
            bodyPart.bodyMeshRenderer.transform.DOComplete();
            bodyPart.bodyMeshRenderer.transform.DOComplete();
            bodyPart.bodyMeshRenderer.transform.DOComplete();
        }
    }
}
