/*
 * Drives a second-chance panel with a watch-ad button, a skip button and a countdown shown by
 * draining a heart image. ShowGUI rewires both buttons and the timeout event from the given
 * actions, optionally appending a HideGUI call to each, restarts the countdown timer and then
 * shows the panel. HideGUI cancels that timer and hides the panel. Awake publishes the latest
 * instance as the static singleton when flagged.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO
{
    public class OMGUI_SnakeIO_SecondChance : MonoBehaviour
    {
        public bool isSimpleSingleton = true;
        public static OMGUI_SnakeIO_SecondChance instance;

        public Assets.com.cyborgAssets.gui.oneMethod.core.ShowGUIFor showGUIFor;


        public Text gameOverLabel;
        public Image heartImage;
        public Button watchAdButton;
        public Button skipButton;

        public Text watchAdLabel;
        public Text skipLabel;

        [Header("Public for init")]
        //set from outside, OMGUI_SnakeIO, initLevelManager
        public UnityEvent timerRunsOutEvent;

        /// <summary>
        /// Countdown from the latest ShowGUI; it is cancelled before each new one starts and on
        /// hide, so a stale timer cannot fire the timeout.
        /// </summary>
        Timer timer;

        void Awake()
        {
            if (isSimpleSingleton) { instance = this; }
        }

        [EditorButton]
        public void HideGUI()
        {
            Timer.Cancel(timer);
            showGUIFor.HideGUI();
        }

        public void ShowGUI(float _duration, float _countDownValueSeconds
        , UnityAction watchAdAction, UnityAction skipAction, UnityAction timerRunsOutAction
        , bool watchAdActionAutoHide = true, bool skipActionAutoHide = true, bool timerRunsOutActionAutoHides = true)
        {
            #region FillUnityEvents
            //watchAdAction
            watchAdButton.onClick.RemoveAllListeners();

            if (watchAdAction != null) { watchAdButton.onClick.AddListener(watchAdAction); }
            // The auto-hide listener is added after the caller's action, so that action runs
            // before the panel hides.
            if (watchAdActionAutoHide) { watchAdButton.onClick.AddListener(() => { HideGUI(); }); }
            //skipAction
            skipButton.onClick.RemoveAllListeners();

            if (skipAction != null) { skipButton.onClick.AddListener(skipAction); }
            if (skipActionAutoHide) { skipButton.onClick.AddListener(() => { HideGUI(); }); }
            //timerRunsOutAction
            timerRunsOutEvent.RemoveAllListeners();

            if (timerRunsOutAction != null) { timerRunsOutEvent.AddListener(timerRunsOutAction); }
            if (timerRunsOutActionAutoHides) { timerRunsOutEvent.AddListener(() => { HideGUI(); }); }
            #endregion

            heartImage.fillAmount = 1;

            Timer.Cancel(timer);

            timer = Timer.Register(_countDownValueSeconds, timerRunsOutEvent.Invoke
            , (secondElapsed) =>
            {
                // Fill drains linearly from 1 to 0; with a 5 second countdown and 2 seconds
                // elapsed, the fill is (5 - 2) / 5 = 0.6.
                heartImage.fillAmount = (_countDownValueSeconds - secondElapsed) / _countDownValueSeconds;
            }, false, true, this);

            showGUIFor.ShowGUI(_duration, _countDownValueSeconds, true);
        }
    }
}
