// Stand-in for DOTween (Demigiant): the controls of a single tween (Play, Pause, Complete, Rewind, Kill, IsActive, IsPlaying).
namespace DG.Tweening
{
    /// <summary>Controls for one tween. Calls on a killed tween do nothing.</summary>
    public static class TweenExtensions
    {
        /// <summary>Plays a paused (or rewound) tween.</summary>
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && !t.isComplete) t.isPlaying = true;
            return t;
        }

        /// <summary>Pauses the tween where it is.</summary>
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.isPlaying = false;
            return t;
        }

        /// <summary>Jumps to the end value and fires OnComplete (no effect on infinite loops); the tween is then killed.</summary>
        public static void Complete(this Tween t)
        {
            if (t != null) t.DoComplete();
        }

        /// <summary>Sends the tween back to its start value and pauses it (it stays alive).</summary>
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t != null) t.DoRewind(includeDelay);
        }

        /// <summary>Kills the tween, completing it first if <paramref name="complete"/>.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.DoComplete();
            if (t.active) DOTween.Remove(t);
        }

        /// <summary>True until the tween is killed.</summary>
        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }

        /// <summary>True while the tween is alive and not paused.</summary>
        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying;
        }
    }
}
