using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    /// <summary>
    /// Whole-body effects of a snake. A killed snake's body pulses, part after part, until the
    /// snake is reset (ResetTweensAndScale). Like SnakeEatingVFX it scales the body meshes
    /// (bodyMeshRenderer), not the parts, so it never fights the size module's scaling.
    /// </summary>
    public class SnakeVFXModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        [Header("Kill pulse")]
        public Ease killPulseEase = Ease.InOutSine;
        public float killPulseDuration = 0.25f;
        public float killPulseScaleMultiplier = 1.6f;
        [Tooltip("Yoyo loops; -1 pulses until ResetTweensAndScale")]
        public int killPulseLoops = -1;
        public float delayForNextBodyPart = 0.03f;
        public int maxBodyPartsToPulse = 100;

        [Header("Public for debug")]
        [SerializeField]
        Vector3 bodyMeshStartScale;

        /// <summary>
        /// Pulses the body parts (not the head), starting from the neck with a small delay per part.
        /// </summary>
        [EditorButton]
        public void KillPulseBodyParts()
        {
            List<SnakeBodyPart> snakeBodyParts = snakeRefsCore.snakeModule.snakeBodyParts;
            Vector3 startScale = GetBodyMeshStartScale();
            Vector3 pulseScale = startScale * killPulseScaleMultiplier;

            int pulseCount = Mathf.Min(snakeBodyParts.Count, maxBodyPartsToPulse);
            for (int i = 1; i < pulseCount; i++)
            {
                Transform meshTransform = GetMeshTransform(snakeBodyParts[i]);
                if (meshTransform == null)
                {
                    continue;
                }

                // An eating pulse still running would otherwise fight this one.
                DOTween.Kill(meshTransform);
                meshTransform.localScale = startScale;
                meshTransform.DOScale(pulseScale, killPulseDuration).SetDelay(i * delayForNextBodyPart).SetLoops(killPulseLoops, LoopType.Yoyo).SetEase(killPulseEase);
            }
        }

        /// <summary>
        /// Stops every pulse on the body meshes and puts them back to their normal scale.
        /// </summary>
        [EditorButton]
        public void ResetTweensAndScale()
        {
            List<SnakeBodyPart> snakeBodyParts = snakeRefsCore.snakeModule.snakeBodyParts;
            Vector3 startScale = GetBodyMeshStartScale();

            for (int i = 1; i < snakeBodyParts.Count; i++)
            {
                Transform meshTransform = GetMeshTransform(snakeBodyParts[i]);
                if (meshTransform == null)
                {
                    continue;
                }

                DOTween.Kill(meshTransform);
                meshTransform.localScale = startScale;
            }
        }

        /// <summary>
        /// The skin's body mesh scale (SnakeEatingVFX.bodyStartScale, set when a skin is applied);
        /// without it, the first part's mesh scale as first seen here.
        /// </summary>
        Vector3 GetBodyMeshStartScale()
        {
            SnakeEatingVFX snakeEatingVFX = snakeRefsCore.snakeEatingVFX;
            if (snakeEatingVFX != null && snakeEatingVFX.bodyStartScale != Vector3.zero)
            {
                return snakeEatingVFX.bodyStartScale;
            }

            if (bodyMeshStartScale == Vector3.zero)
            {
                List<SnakeBodyPart> snakeBodyParts = snakeRefsCore.snakeModule.snakeBodyParts;
                Transform meshTransform = snakeBodyParts.Count > 1 ? GetMeshTransform(snakeBodyParts[1]) : null;
                bodyMeshStartScale = meshTransform != null ? meshTransform.localScale : Vector3.one;
            }

            return bodyMeshStartScale;
        }

        static Transform GetMeshTransform(SnakeBodyPart snakeBodyPart)
        {
            if (snakeBodyPart == null || snakeBodyPart.bodyMeshRenderer == null)
            {
                return null;
            }

            return snakeBodyPart.bodyMeshRenderer.transform;
        }
    }
}
