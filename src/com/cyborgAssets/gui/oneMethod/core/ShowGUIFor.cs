using Assets.com.cyborgAssets.tweens;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.core
{
    /// <summary>
    /// Shows a GUI canvas for a given time, the reusable core of the one-method screens: enables
    /// the canvas, plays the optional ScaleUpDown pop, counts the optional countdown label down and
    /// hides the canvas again when the duration ends (real time, so a paused game still hides it).
    /// </summary>
    public class ShowGUIFor : MonoBehaviour
    {
        [Tooltip("to enable or disable the whole canvas ( the gui is a modular canvas )")]
        public GameObject canvasGameObject;
        [Tooltip("optional, shows the seconds left when a countdown is asked for")]
        public Text countDownNumberLabel;
        [Tooltip("optional pop animation played on every show")]
        public ScaleUpDown scaleUpDown;

        Timer _timerRef;

        bool _isShowing;
        bool _isTimed;
        bool _isMinDurationMode;
        bool _isCountDownShown;
        float _countDownStartSeconds;
        float _shownAtTime;
        float _hideAtTime;
        bool _isSubscribedToSceneLoaded;

        void OnDestroy()
        {
            CancelTimer();
            UnsubscribeFromSceneLoaded();
        }

        #region external Calls
        /// <summary>
        /// Shows the GUI until HideGUI is called: no hide timer and no countdown.
        /// </summary>
        public void ShowGUI()
        {
            CancelTimer();
            UnsubscribeFromSceneLoaded();
            _isTimed = false;
            _isMinDurationMode = false;
            ShowCanvas(false, 0);
        }

        /// <summary>
        /// Shows the GUI for _duration seconds, then hides it. With _showCountDown the label counts
        /// down from _countDownValueSeconds, rounded up: 10 seconds with 2.3 passed shows 8.
        /// With _isMinDuration the duration is a minimum: HideGUI calls made before it ends are
        /// ignored, so the GUI stays on screen for at least that long, and it hides itself when the
        /// duration ends. Without it HideGUI hides at once and the duration is the longest it stays.
        /// </summary>
        public void ShowGUI(float _duration, float _countDownValueSeconds, bool _showCountDown, bool _isMinDuration = false)
        {
            _isMinDurationMode = _isMinDuration;
            _isTimed = true;

            ShowCanvas(_showCountDown, _countDownValueSeconds);

            _hideAtTime = _shownAtTime + _duration;
            // Only one hide timer lives at a time; showing again restarts the duration instead of
            // letting the old timer hide the new GUI.
            RegisterHideTimer(_duration);
            SubscribeToSceneLoaded();
        }

        /// <summary>
        /// Hides the canvas and stops the hide timer, except while a minimum duration is still
        /// running: then the GUI stays and its timer hides it when the minimum ends.
        /// </summary>
        [EditorButton]
        public void HideGUI()
        {
            if (_isShowing && _isTimed && _isMinDurationMode && Time.realtimeSinceStartup < _hideAtTime)
            {
                return;
            }
            Hide();
        }
        #endregion

        void ShowCanvas(bool _showCountDown, float _countDownValueSeconds)
        {
            _isCountDownShown = _showCountDown;
            _countDownStartSeconds = _countDownValueSeconds;
            _shownAtTime = Time.realtimeSinceStartup;
            _isShowing = true;

            canvasGameObject.SetActive(true);

            if (scaleUpDown != null)
            {
                scaleUpDown.ResetScaleAndStartAnimation(1);
            }

            if (countDownNumberLabel != null)
            {
                countDownNumberLabel.enabled = _showCountDown;
                countDownNumberLabel.text = Mathf.CeilToInt(_countDownValueSeconds).ToString();
            }
        }

        void RegisterHideTimer(float _timeLeft)
        {
            CancelTimer();
            _timerRef = Timer.Register(_timeLeft, () =>
            {
                Hide();
            }, (passedTime) =>
            {
                UpdateCountDownLabel();
            }, false, true, this);//the monobehaviour context stops the timer when this object is destroyed
        }

        void UpdateCountDownLabel()
        {
            if (!_isCountDownShown || countDownNumberLabel == null)
            {
                return;
            }
            // Counted from the show time rather than from the timer's own passed time, so a timer
            // registered again after a scene load keeps counting from where it was. Past the
            // countdown value it goes to zero and then negative until the duration ends.
            float passedTime = Mathf.Min(Time.realtimeSinceStartup - _shownAtTime, _hideAtTime - _shownAtTime);
            float timeLeft = _countDownStartSeconds - passedTime;
            // Rounded to an int so a time just past zero reads "0", not "-0".
            countDownNumberLabel.text = Mathf.CeilToInt(timeLeft).ToString();
        }

        void Hide()
        {
            CancelTimer();
            UnsubscribeFromSceneLoaded();
            _isShowing = false;
            canvasGameObject.SetActive(false);
        }

        void CancelTimer()
        {
            Timer.Cancel(_timerRef);
            _timerRef = null;
        }

        #region sceneLoad
        void SubscribeToSceneLoaded()
        {
            if (!_isSubscribedToSceneLoaded)
            {
                SceneManager.sceneLoaded += OnSceneLoaded;
                _isSubscribedToSceneLoaded = true;
            }
        }

        void UnsubscribeFromSceneLoaded()
        {
            if (_isSubscribedToSceneLoaded)
            {
                SceneManager.sceneLoaded -= OnSceneLoaded;
                _isSubscribedToSceneLoaded = false;
            }
        }

        /// <summary>
        /// Timers are dropped with the scene that ran them, so a GUI kept across a scene load (a
        /// loading panel) registers its hide timer again for the time it still has left.
        /// </summary>
        void OnSceneLoaded(Scene _newScene, LoadSceneMode _mode)
        {
            if (this == null)
            {
                UnsubscribeFromSceneLoaded();
                return;
            }
            if (!_isShowing || !_isTimed)
            {
                return;
            }
            RegisterHideTimer(Mathf.Max(0f, _hideAtTime - Time.realtimeSinceStartup));
        }
        #endregion
    }
}
