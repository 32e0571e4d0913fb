// Stand-in for DOTween (Demigiant): the base of every tween (target, delay, duration, loops, ease, play state, OnComplete).
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A tween: after its delay it takes its start value from the target at its first update, then
    /// runs its loops over game time. It is killed when it completes (auto-kill) or when its target
    /// is destroyed.
    /// </summary>
    public abstract class Tween
    {
        const float EndEpsilon = 1e-5f;

        internal object target;
        internal float duration;
        internal float delay;
        internal float elapsedDelay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.Unset;
        internal bool isIndependentUpdate;
        internal bool autoKill = true;
        internal TweenCallback onComplete;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        internal float fullPosition;

        internal Tween()
        {
        }

        /// <summary>Reads the start value from the target (first update, or a rewind/complete before it).</summary>
        internal abstract void Startup();

        /// <summary>Sets the target's value at linear time <paramref name="t"/> (0..1) of a loop, after <paramref name="increments"/> incremental loops.</summary>
        internal abstract void ApplyAt(float t, int increments);

        internal float Eased(float t)
        {
            return EaseManager.Evaluate(easeType, t);
        }

        internal bool TargetDestroyed
        {
            get { return target is UnityEngine.Object o && o == null; }
        }

        float TotalDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        /// <summary>Moves the tween to <paramref name="position"/> seconds into its loops (delay not counted) and applies the value.</summary>
        internal void Goto(float position)
        {
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            int loopIndex;
            float inLoop;
            if (loops >= 0 && position >= TotalDuration - EndEpsilon)
            {
                position = TotalDuration;
                loopIndex = loops - 1;
                inLoop = 1f;
                isComplete = true;
            }
            else
            {
                loopIndex = duration > 0f ? (int)(position / duration) : 0;
                inLoop = duration > 0f ? (position - loopIndex * duration) / duration : 1f;
                isComplete = false;
            }
            fullPosition = position;
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) inLoop = 1f - inLoop;
            ApplyAt(inLoop, loopType == LoopType.Incremental ? loopIndex : 0);
        }

        /// <summary>One frame of the tween manager.</summary>
        internal void Step(float deltaTime)
        {
            if (!active || !isPlaying || isComplete) return;
            if (TargetDestroyed)
            {
                DOTween.Remove(this);
                return;
            }
            if (elapsedDelay < delay)
            {
                elapsedDelay += deltaTime;
                if (elapsedDelay < delay) return;
                deltaTime = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            Goto(fullPosition + deltaTime);
            if (isComplete) Finish();
        }

        internal void DoComplete()
        {
            if (!active || loops < 0) return;
            if (TargetDestroyed)
            {
                DOTween.Remove(this);
                return;
            }
            if (!isComplete)
            {
                elapsedDelay = delay;
                Goto(TotalDuration);
                Finish();
            }
            else if (autoKill)
            {
                DOTween.Remove(this);
            }
        }

        internal void DoRewind(bool includeDelay)
        {
            if (!active) return;
            if (TargetDestroyed)
            {
                DOTween.Remove(this);
                return;
            }
            isPlaying = false;
            elapsedDelay = includeDelay ? 0f : delay;
            Goto(0f);
            isComplete = false;
        }

        void Finish()
        {
            isPlaying = false;
            if (onComplete != null)
            {
                try
                {
                    onComplete();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            if (autoKill) DOTween.Remove(this);
        }
    }

    /// <summary>A tween that drives one value of its target (a position, scale or rotation).</summary>
    public abstract class Tweener : Tween
    {
        internal Tweener()
        {
        }
    }
}
