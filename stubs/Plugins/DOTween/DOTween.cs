// Stand-in for DOTween (Demigiant): the static DOTween class and its tween manager, stepped each frame by the engine loop.
using System.Collections.Generic;
using UnityEngine;
using UnityStandIn;

namespace DG.Tweening
{
    /// <summary>
    /// Holds the live tweens and steps them once a frame (after the scripts' Update), over
    /// Time.deltaTime, or Time.unscaledDeltaTime for tweens with SetUpdate(true).
    /// </summary>
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            EngineLoop.Updated += Update;
            EngineLoop.Resetting += Clear;
        }

        /// <summary>True while a tween on <paramref name="target"/> is alive (playing or paused, not complete or killed).</summary>
        public static bool IsTweening(object target)
        {
            foreach (Tween t in ForTarget(target))
            {
                if (t.TargetDestroyed) Remove(t);
                else if (t.active && !t.isComplete) return true;
            }
            return false;
        }

        /// <summary>Kills the tweens on <paramref name="target"/> (completing them first if <paramref name="complete"/>); returns how many.</summary>
        public static int Kill(object target, bool complete = false)
        {
            Tween[] found = ForTarget(target);
            foreach (Tween t in found) t.Kill(complete);
            return found.Length;
        }

        internal static void Add(Tween tween)
        {
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tween.active = false;
            tween.isPlaying = false;
            tweens.Remove(tween);
        }

        internal static Tween[] ForTarget(object target)
        {
            List<Tween> found = new List<Tween>();
            if (ReferenceEquals(target, null)) return found.ToArray();
            foreach (Tween t in tweens)
            {
                if (t.active && SameTarget(t.target, target)) found.Add(t);
            }
            return found.ToArray();
        }

        static bool SameTarget(object a, object b)
        {
            if (a is UnityEngine.Object || b is UnityEngine.Object) return ReferenceEquals(a, b);
            return Equals(a, b);
        }

        static void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                t.Step(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }

        static void Clear()
        {
            foreach (Tween t in tweens)
            {
                t.active = false;
                t.isPlaying = false;
            }
            tweens.Clear();
        }
    }
}
