using Assets.com.cyborgAssets.gui.oneMethod.core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO {
    /// <summary>
    /// GUI For the in game state, showing the score that one gets
    /// </summary>
    public class OMGUI_SnakeIO_InGameScoreBoard : MonoBehaviour {
        /// <summary>
        /// Rows are set up by the caller; this class only shows or hides the board.
        /// </summary>
        public List<SnakeIO_InGameScoreBoardModule> list;

        public static OMGUI_SnakeIO_InGameScoreBoard instance;
        public bool isSimpleSingleton = true;
        public bool dontDestroyOnLoad = true;

        [SerializeField]
        ShowGUIFor showGUIFor;


        [Header("GUI Elements")]
        public Text progressLabel;
        public Slider progressSlider;
        public Text tapToRestartLabel;
        public Button tapToRestartButton;

        [TextArea]
        public string note = "Simply access the list variable & set the color & text as your game needs";
        

        void Awake () {
            // Each new instance replaces the static reference and destroys a copy it replaces that
            // was kept from an earlier scene, so copies don't pile up across scene loads.
            if ( isSimpleSingleton ) {
                if ( instance != null && instance.gameObject.scene != gameObject.scene ) {
                    Destroy ( instance.gameObject );
                }
                instance = this;
            }
            if(dontDestroyOnLoad ) {
                if( transform.root == transform ) {//the logic here: if we allow don't destroy on load, but there is another component of this type in the root of the hierchy, then DONT DONT DONT call don't destroy on load, the other component's awake call will do it
                    DontDestroyOnLoad(gameObject);
                } else {
                    //do NOT call DontDestroyOnLoad, it will log an error.
                }
            }
        }

        
        public void HideGUI () {
            showGUIFor.HideGUI();
        }

        public void ShowGUI () {
            // 100000000 seconds keeps it shown for the whole session in practice; it is meant to
            // be closed with HideGUI.
            ShowGUI ( 100000000 ); 
        }

        void ShowGUI (float _duration ) {
            showGUIFor.ShowGUI ( _duration, 0f, false );
        }


    }
}
