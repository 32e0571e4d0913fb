using UnityEngine;

namespace Assets.com.cyborgAssets
{
    /// <summary>
    /// Tweens one float, current, toward a target over a duration (counting-up labels). A new
    /// TweenFloat starts from wherever current is, so retargeting mid-tween never jumps back.
    /// Eases out (fast start, slow end), on game time.
    /// </summary>
    public class TweenFloatCyborg : MonoBehaviour
    {
        [Tooltip("the tweened value, read by the label every frame")]
        public float current;

        float _startValue;
        float _endValue;
        float _duration;
        float _elapsed;
        bool _isTweening;

        /// <summary>
        /// Tweens current from its value now to endValue in duration seconds; a duration of zero or
        /// less sets it at once.
        /// </summary>
        public void TweenFloat(float endValue, float duration)
        {
            _startValue = current;
            _endValue = endValue;
            _duration = duration;
            _elapsed = 0f;
            _isTweening = true;

            if (duration <= 0f)
            {
                FinishTween();
            }
        }

        void Update()
        {
            if (!_isTweening)
            {
                return;
            }

            _elapsed += Time.deltaTime;
            if (_elapsed >= _duration)
            {
                FinishTween();
                return;
            }

            float t = _elapsed / _duration;
            // Out-quad ease: at half the duration three quarters of the change are done.
            float easedT = 1f - (1f - t) * (1f - t);
            current = _startValue + (_endValue - _startValue) * easedT;
        }

        void FinishTween()
        {
            // Set exactly, so the label ends on the target and not a float rounding below it.
            current = _endValue;
            _isTweening = false;
        }
    }
}
