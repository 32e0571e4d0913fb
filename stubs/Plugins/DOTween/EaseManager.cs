// Stand-in for DOTween (Demigiant): the easing functions behind Ease.
using System;

namespace DG.Tweening
{
    /// <summary>Turns a linear time (0..1) into an eased one with the usual easing curves.</summary>
    internal static class EaseManager
    {
        const float HalfPi = (float)(Math.PI / 2.0);
        const float Pi = (float)Math.PI;
        /// <summary>
        /// Back eases here always overshoot by this fixed amount, which is DOTween's default;
        /// DOTween also lets SetEase(ease, overshoot) change it per tween, and this stub has no
        /// such setting.
        /// </summary>
        const float BackOvershoot = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * HalfPi);
                case Ease.OutSine: return (float)Math.Sin(t * HalfPi);
                case Ease.InOutSine: return -((float)Math.Cos(Pi * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo: return InOutExpo(t);
                case Ease.InCirc: return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
                case Ease.OutCirc: return (float)Math.Sqrt(Math.Max(0f, 1f - (t - 1f) * (t - 1f)));
                case Ease.InOutCirc: return InOutCirc(t);
                case Ease.InElastic: return 1f - OutElastic(1f - t);
                case Ease.OutElastic: return OutElastic(t);
                case Ease.InOutElastic: return t < 0.5f ? (1f - OutElastic(1f - 2f * t)) / 2f : (1f + OutElastic(2f * t - 1f)) / 2f;
                case Ease.InBack: return t * t * ((BackOvershoot + 1f) * t - BackOvershoot);
                case Ease.OutBack: return OutBack(t, BackOvershoot);
                case Ease.InOutBack: return InOutBack(t);
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                // Both Ease.OutQuad and Ease.Unset fall here; DOTween maps Unset to
                // DOTween.defaultEaseType, which can be changed and is OutQuad until it is, while
                // this stub always uses OutQuad.
                default: return Out(t, 2);
            }
        }

        static float Out(float t, int power)
        {
            return 1f - (float)Math.Pow(1f - t, power);
        }

        static float InOut(float t, int power)
        {
            if (t < 0.5f) return (float)Math.Pow(2f * t, power) / 2f;
            return 1f - (float)Math.Pow(2f - 2f * t, power) / 2f;
        }

        static float InOutExpo(float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            if (t < 0.5f) return (float)Math.Pow(2, 20 * t - 10) / 2f;
            return (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
        }

        static float InOutCirc(float t)
        {
            if (t < 0.5f) return (1f - (float)Math.Sqrt(Math.Max(0f, 1f - 4f * t * t))) / 2f;
            float u = 2f - 2f * t;
            return ((float)Math.Sqrt(Math.Max(0f, 1f - u * u)) + 1f) / 2f;
        }

        /// <summary>
        /// The elastic curve uses a fixed amplitude and period in this stub; DOTween reads both
        /// from SetEase(ease, amplitude, period) on each tween.
        /// </summary>
        static float OutElastic(float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3))) + 1f;
        }

        static float OutBack(float t, float s)
        {
            float u = t - 1f;
            return 1f + (s + 1f) * u * u * u + s * u * u;
        }

        static float InOutBack(float t)
        {
            float s = BackOvershoot * 1.525f;
            if (t < 0.5f) return (2f * t) * (2f * t) * ((s + 1f) * 2f * t - s) / 2f;
            float u = 2f * t - 2f;
            return (u * u * ((s + 1f) * u + s) + 2f) / 2f;
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
