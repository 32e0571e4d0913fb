// Stand-in for DOTween (Demigiant): the tweeners behind the shortcuts (a Vector3 value, a rotation, a punch).
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Tweens a Vector3 (position or scale) from its value at start-up to an end value.</summary>
    internal sealed class Vector3Tweener : Tweener
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 endValue;
        readonly bool snapping;
        Vector3 startValue;

        internal Vector3Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, bool snapping)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.snapping = snapping;
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void ApplyAt(float t, int increments)
        {
            Vector3 change = endValue - startValue;
            Vector3 value = startValue + change * increments + change * Eased(t);
            if (snapping) value = new Vector3(Mathf.Round(value.x), Mathf.Round(value.y), Mathf.Round(value.z));
            setter(value);
        }
    }

    /// <summary>Tweens a rotation towards Euler angles, the way the RotateMode asks.</summary>
    internal sealed class RotationTweener : Tweener
    {
        readonly Func<Quaternion> getter;
        readonly Action<Quaternion> setter;
        readonly Vector3 endValue;
        readonly RotateMode mode;
        Quaternion startRotation;
        Vector3 startEuler;
        Vector3 change;

        internal RotationTweener(Func<Quaternion> getter, Action<Quaternion> setter, Vector3 endValue, RotateMode mode)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.mode = mode;
        }

        internal override void Startup()
        {
            startRotation = getter();
            startEuler = startRotation.eulerAngles;
            if (mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd)
            {
                change = endValue;
            }
            else if (mode == RotateMode.FastBeyond360)
            {
                change = endValue - startEuler;
            }
            else
            {
                change = new Vector3(Mathf.DeltaAngle(startEuler.x, endValue.x), Mathf.DeltaAngle(startEuler.y, endValue.y), Mathf.DeltaAngle(startEuler.z, endValue.z));
            }
        }

        internal override void ApplyAt(float t, int increments)
        {
            Vector3 angles = change * (increments + Eased(t));
            if (mode == RotateMode.WorldAxisAdd) setter(Quaternion.Euler(angles) * startRotation);
            else if (mode == RotateMode.LocalAxisAdd) setter(startRotation * Quaternion.Euler(angles));
            else setter(Quaternion.Euler(startEuler + angles));
        }
    }

    /// <summary>
    /// A punch: the value swings from its start towards start + punch, then back past the start
    /// (by elasticity), with a shrinking strength, and ends exactly at the start value.
    /// </summary>
    internal sealed class PunchTweener : Tweener
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3[] offsets;
        Vector3 startValue;

        internal PunchTweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            this.getter = getter;
            this.setter = setter;
            elasticity = Mathf.Clamp01(elasticity);
            int swings = Math.Max(2, (int)(vibrato * duration));
            offsets = new Vector3[swings];
            for (int i = 0; i < swings - 1; i++)
            {
                float strength = 1f - i / (float)(swings - 1);
                offsets[i] = i % 2 == 0 ? punch * strength : -punch * (strength * elasticity);
            }
            offsets[swings - 1] = Vector3.zero;
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void ApplyAt(float t, int increments)
        {
            float scaled = Mathf.Clamp01(t) * offsets.Length;
            int segment = Math.Min((int)scaled, offsets.Length - 1);
            Vector3 from = segment == 0 ? Vector3.zero : offsets[segment - 1];
            Vector3 to = offsets[segment];
            setter(startValue + Vector3.LerpUnclamped(from, to, Eased(scaled - segment)));
        }
    }
}
