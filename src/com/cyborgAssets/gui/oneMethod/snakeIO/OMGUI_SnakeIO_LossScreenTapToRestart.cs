using Assets.com.cyborgAssets.gui.oneMethod.core;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO {
    /// <summary>
    /// Loss screen with a progress bar, a kill count and a tap-to-restart button.
    /// </summary>
    public class OMGUI_SnakeIO_LossScreenTapToRestart : MonoBehaviour {

        public static OMGUI_SnakeIO_LossScreenTapToRestart instance;

        public bool isSingleton = true;
        public bool dontDestroyOnLoad = true;

        [SerializeField]
        ShowGUIFor showGUIFor;


        [Header("GUI Elements")]
        public Text titleLabel;
        public Text progressLabel;
        public Slider progressSlider;
        public Text tapToRestartLabel;
        public Button tapToRestartButton;

        public GameObject killCountParent;
        public Text killCountLabel;
        
        void Awake () {
            if ( isSingleton && instance == null ) {
                instance = this;
                if ( dontDestroyOnLoad ) {
                    if ( transform.root == transform ) {//the logic here: if we allow don't destroy on load, but there is another component of this type in the root of the hierchy, then DONT DONT DONT call don't destroy on load, the other component's awake call will do it
                        DontDestroyOnLoad ( gameObject );
                    } else {
                        //do NOT call DontDestroyOnLoad, it will log an error.
                    }
                }
            }
        }

        
        public void HideGUI () {
            showGUIFor.HideGUI();
        }

        /// <summary>
        /// Shown for an effectively endless duration, so it stays up until HideGUI.
        /// </summary>
        public void ShowGUI (string title, string topMessage,string tapToRestartMessage, float progressRatio, UnityEngine.Events.UnityAction tapAction, string killCount) {
            ShowGUI ( 100000000, title, topMessage, tapToRestartMessage, progressRatio, tapAction, killCount  ); 
        }


        void ShowGUI (float _duration, string title, string topMessage, string tapToRestartMessage, float progressRatio, UnityEngine.Events.UnityAction tapAction, string killCount) {
            titleLabel.text = title;
            progressLabel.text = topMessage;
            tapToRestartLabel.text = tapToRestartMessage;
            ShowGUI ( _duration, progressRatio, tapAction, killCount );
        }

        /// <summary>
        /// progressRatio goes straight into the slider, which clamps it to its own min and max.
        /// Listeners are cleared first so only this call's tapAction runs; a null tapAction leaves
        /// the button doing nothing.
        /// </summary>
        public void ShowGUI (float _duration,float progressRatio, UnityEngine.Events.UnityAction tapAction, string killCount) {
            showGUIFor.ShowGUI ( _duration, 0f, false );
            progressSlider.value = progressRatio;
            killCountLabel.text = killCount;
            tapToRestartButton.onClick.RemoveAllListeners ();
            if ( tapAction != null ) {
                tapToRestartButton.onClick.AddListener ( tapAction );
            }
        }

    }
}
