// Stand-in for DOTween (Demigiant): the Transform/Component shortcuts (DOMove, DOScale, DORotate, DOLocalRotate, DOPunchScale, DORewind, DOComplete).
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Tweens started from a Transform, and the controls of all tweens on a component.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>Moves the world position to <paramref name="endValue"/>; with snapping the values are rounded to integers.</summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Start(new Vector3Tweener(() => target.position, v => target.position = v, endValue, snapping), target, duration);
        }

        /// <summary>Scales the local scale to <paramref name="endValue"/>.</summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Start(new Vector3Tweener(() => target.localScale, v => target.localScale = v, endValue, false), target, duration);
        }

        /// <summary>Scales the local scale to (endValue, endValue, endValue).</summary>
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Rotates the world rotation to the Euler angles <paramref name="endValue"/>.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Start(new RotationTweener(() => target.rotation, q => target.rotation = q, endValue, mode), target, duration);
        }

        /// <summary>Rotates the local rotation to the Euler angles <paramref name="endValue"/>.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Start(new RotationTweener(() => target.localRotation, q => target.localRotation = q, endValue, mode), target, duration);
        }

        /// <summary>
        /// Punches the local scale towards scale + punch and back, <paramref name="vibrato"/> swings a
        /// second, going back beyond the start by <paramref name="elasticity"/> (0..1); ends at the start scale.
        /// </summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return Start(new PunchTweener(() => target.localScale, v => target.localScale = v, punch, duration, vibrato, elasticity), target, duration);
        }

        /// <summary>Rewinds every tween on this target to its start value and pauses it (they stay alive); returns how many.</summary>
        public static int DORewind(this Component target, bool includeDelay = true)
        {
            Tween[] found = DOTween.ForTarget(target);
            foreach (Tween t in found) t.DoRewind(includeDelay);
            return found.Length;
        }

        /// <summary>Completes every tween on this target (end value, OnComplete, then killed); infinite loops are left alone. Returns how many.</summary>
        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            Tween[] found = DOTween.ForTarget(target);
            foreach (Tween t in found) t.DoComplete();
            return found.Length;
        }

        static Tweener Start(Tweener tween, Transform target, float duration)
        {
            tween.target = target;
            tween.duration = duration;
            DOTween.Add(tween);
            return tween;
        }
    }
}
