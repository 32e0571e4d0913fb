// Stand-in for UnityTimer v1.0 (akbiggs, MIT): a timer that calls back after a duration, over game or real time.
using System;
using UnityEngine;

/// <summary>
/// Calls onComplete after <c>duration</c> seconds (again and again when looped) and onUpdate each
/// frame with the seconds elapsed. Game time is Time.time, real time Time.realtimeSinceStartup.
/// A timer with an owner stops silently once the owner is destroyed.
/// </summary>
public class Timer
{
    readonly float duration;
    readonly bool isLooped;
    readonly bool usesRealTime;
    readonly Action onComplete;
    readonly Action<float> onUpdate;
    readonly bool hasAutoDestroyOwner;
    readonly MonoBehaviour autoDestroyOwner;
    float startTime;
    bool isCompleted;
    bool isCancelled;

    Timer(float duration, Action onComplete, Action<float> onUpdate, bool isLooped, bool usesRealTime, MonoBehaviour autoDestroyOwner)
    {
        this.duration = duration;
        this.onComplete = onComplete;
        this.onUpdate = onUpdate;
        this.isLooped = isLooped;
        this.usesRealTime = usesRealTime;
        this.autoDestroyOwner = autoDestroyOwner;
        hasAutoDestroyOwner = autoDestroyOwner != null;
        startTime = WorldTime;
    }

    internal bool IsDone
    {
        get { return isCompleted || isCancelled || (hasAutoDestroyOwner && autoDestroyOwner == null); }
    }

    float WorldTime
    {
        get { return usesRealTime ? Time.realtimeSinceStartup : Time.time; }
    }

    /// <summary>Starts a timer. It is ticked once a frame until it completes, is cancelled, or its owner is destroyed.</summary>
    public static Timer Register(float duration, Action onComplete, Action<float> onUpdate = null, bool isLooped = false, bool useRealTime = false, MonoBehaviour autoDestroyOwner = null)
    {
        Timer timer = new Timer(duration, onComplete, onUpdate, isLooped, useRealTime, autoDestroyOwner);
        TimerManager.Add(timer);
        return timer;
    }

    /// <summary>Cancels the timer; a null timer is ignored.</summary>
    public static void Cancel(Timer timer)
    {
        if (timer != null) timer.Cancel();
    }

    /// <summary>Stops the timer: no more callbacks.</summary>
    public void Cancel()
    {
        isCancelled = true;
    }

    internal void Update()
    {
        if (IsDone) return;
        float now = WorldTime;
        if (onUpdate != null)
        {
            onUpdate(Math.Min(now - startTime, duration));
            if (IsDone) return;
        }
        if (now < startTime + duration) return;
        if (isLooped) startTime = now;
        else isCompleted = true;
        if (onComplete != null) onComplete();
    }
}
