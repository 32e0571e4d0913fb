// Stand-in for DOTween (Demigiant): the fluent settings of a tween (SetEase, SetLoops, SetDelay, SetTarget, SetUpdate, OnComplete).
namespace DG.Tweening
{
    /// <summary>Chainable settings; each returns the tween it was called on.</summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>Sets the easing curve (Ease.Unset means the default, OutQuad).</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active) t.easeType = ease;
            return t;
        }

        /// <summary>Sets the number of loops (-1 = infinite) and how they repeat. No effect once the tween has started.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t == null || !t.active || t.startupDone) return t;
            t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>Waits <paramref name="delay"/> seconds before the tween starts. No effect once the tween has started.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null || !t.active || t.startupDone) return t;
            t.delay = delay;
            t.elapsedDelay = 0f;
            return t;
        }

        /// <summary>Sets the object DOTween.IsTweening, DOComplete, DORewind and Kill find the tween by.</summary>
        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null && t.active) t.target = target;
            return t;
        }

        /// <summary>With true the tween runs on unscaled time, ignoring Time.timeScale.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null && t.active) t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>Called once when the tween completes, after all its loops (never for infinite loops, nor when killed).</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onComplete = action;
            return t;
        }
    }
}
