// Stand-in for UnityTimer v1.0 (akbiggs, MIT): AttachTimer, a timer owned by a MonoBehaviour.
using System;
using UnityEngine;

/// <summary>Timers owned by a behaviour: they stop silently once it is destroyed.</summary>
public static class TimerExtensions
{
    /// <summary>Same as Timer.Register with <paramref name="behaviour"/> as the owner.</summary>
    public static Timer AttachTimer(this MonoBehaviour behaviour, float duration, Action onComplete, Action<float> onUpdate = null, bool isLooped = false, bool useRealTime = false)
    {
        return Timer.Register(duration, onComplete, onUpdate, isLooped, useRealTime, behaviour);
    }
}
