using DG.Tweening;
using UnityEngine;

namespace Assets.com.cyborgAssets.tweens
{
    /// <summary>
    /// Scale bounce: scales the target up and back down to its base scale, the scale it had when
    /// this component woke up. Used as the pop of GUI panels and buttons.
    /// </summary>
    public class ScaleUpDown : MonoBehaviour
    {
        [Tooltip("the transform that bounces; this object's transform when left empty")]
        public Transform targetTransform;
        [Tooltip("the top of the bounce, as a multiple of the base scale")]
        public float scaleMultiplier = 1.1f;
        [Tooltip("seconds to go up, the same again to come back down")]
        public float halfBounceDuration = 0.1f;
        public Ease ease = Ease.OutQuad;

        Vector3 _baseScale;
        bool _isBaseScaleStored;

        void Awake()
        {
            StoreBaseScale();
        }

        void StoreBaseScale()
        {
            if (_isBaseScaleStored)
            {
                return;
            }
            if (targetTransform == null)
            {
                targetTransform = transform;
            }
            _baseScale = targetTransform.localScale;
            _isBaseScaleStored = true;
        }

        /// <summary>
        /// Restarts the bounce from the base scale, even mid-animation: a running bounce is
        /// completed first (it ends back at the base scale), then _bounces up-then-down bounces
        /// play.
        /// </summary>
        public void ResetScaleAndStartAnimation(int _bounces)
        {
            // Called before Awake when the caller is the one enabling this object's hierarchy.
            StoreBaseScale();

            targetTransform.DOComplete();
            targetTransform.localScale = _baseScale;

            if (_bounces <= 0)
            {
                return;
            }
            // Each bounce is two yoyo loops: one up, one back down.
            targetTransform.DOScale(_baseScale * scaleMultiplier, halfBounceDuration)
                .SetEase(ease)
                .SetLoops(_bounces * 2, LoopType.Yoyo);
        }
    }
}
