using Assets.com.cyborgAssets.gui.oneMethod.core;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO {
    /// <summary>
    /// Countdown screen for the snake game, driven by ShowGUIFor.
    /// </summary>
    public class OMGUI_SnakeIO_Countdown : MonoBehaviour {

        public static OMGUI_SnakeIO_Countdown instance;
        [SerializeField]
        ShowGUIFor showGUIFor;
        [Header("GUI Elements")]
        public Text titleLabel;

        public bool isSingleton = true;
        public bool dontDestroyOnLoad = true;

        void Awake () {
            // When isSingleton is false, instance is never set by this object.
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
            showGUIFor.HideGUI ();
        }

        public void ShowGUI (float _duration, string title) {
            // The duration is used both as the display time and as the countdown start value, so
            // the count reaches zero just as the screen hides.
            showGUIFor.ShowGUI ( _duration, _duration,true );
            titleLabel.text = title;
        }


    }
}
