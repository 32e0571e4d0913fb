using Assets.com.cyborgAssets.tweens;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod {
    /// <summary>
    /// Modal message with a title, icon, description, optional countdown and an OK button, hidden
    /// again by a timer after the given duration.
    /// </summary>
    public class OneMethodGUIModalOK : MonoBehaviour {

        public static OneMethodGUIModalOK instance;
        public bool dontDestroyOnLoad = true;
        public bool autoDisableGameObject = true;

        [Tooltip("to enable or disable the whole canvas ( the loading gui is a modular canvas )")]
        public GameObject canvasGameObject;
        public Transform panel;
        public Text titleLabel;
        public Image image;
        public Text descriptionLabel;
        public Sprite defaultIconSprite;
        public Button okButton;
        public Text countDownNumberLabel;

        public ScaleUpDown scaleUpDown;

        Timer _timerRef;

        /// <summary>
        /// Only the first instance claims the static reference; later ones stay in the scene but
        /// are not reachable through instance.
        /// </summary>
        void Awake () {
            if ( instance == null ) {
                instance = this;
                if ( dontDestroyOnLoad ) {
                    // DontDestroyOnLoad works only on root objects, so a nested copy relies on its
                    // root being kept alive some other way.
                    if ( transform.root == transform ) {//the logic here: if we allow don't destroy on load, but there is another component of this type in the root of the hierchy, then DONT DONT DONT call don't destroy on load, the other component's awake call will do it
                        DontDestroyOnLoad ( gameObject );
                    } else {
                        //do NOT call DontDestroyOnLoad, it will log an error.
                    }
                }
            }
        }

        /// <summary>
        /// Disabling in Start rather than Awake lets every Awake, including this one setting
        /// instance, run first.
        /// </summary>
        void Start () {
            if ( autoDisableGameObject ) {
                gameObject.SetActive ( false );
            }
        }

        public void ShowGUI (float _duration, float _countDownValueSeconds, bool _showCountDown, string _title, Sprite _sprite, string _description, UnityEngine.Events.UnityAction _okAction) {
            ShowGUI ( _duration, _countDownValueSeconds, _showCountDown, _title, _sprite, _description, _okAction, Color.white );
        }

        /// <summary>
        /// A null sprite falls back to defaultIconSprite, and a null okAction leaves the button
        /// with no listeners at all.
        /// </summary>
        public void ShowGUI (float _duration, float _countDownValueSeconds, bool _showCountDown, string _title, Sprite _sprite, string _description, UnityEngine.Events.UnityAction _okAction, Color _imageColor) {
            image.color = _imageColor;
            canvasGameObject.SetActive ( true );

            scaleUpDown.ResetScaleAndStartAnimation(1);
            countDownNumberLabel.enabled = _showCountDown;
            countDownNumberLabel.text = _countDownValueSeconds.ToString();
            titleLabel.text = _title;
            if  (  _sprite == null ) {
                image.sprite = defaultIconSprite;
            } else {
                image.sprite = _sprite;
            }
            descriptionLabel.text = _description;
            // Listeners are cleared on every show so an OK action from an earlier call never fires
            // again.
            okButton.onClick.RemoveAllListeners();
            if ( _okAction != null ) {
                okButton.onClick.AddListener ( _okAction );
            }
            
            // Only one hide timer lives at a time; showing again restarts the duration instead of
            // letting the old timer hide the new message.
            if ( _timerRef != null ) {
                _timerRef.Cancel ();
            }
            _timerRef = Timer.Register ( _duration, () => {
                HideGUI(); 
                }, (passedTime)=> {
                    // The label counts down from _countDownValueSeconds, not from _duration, and
                    // is rounded up: 10 seconds with 2.3 passed shows 8. Past the countdown value
                    // it goes to zero and then negative until _duration ends.
                    float timeLeft = _countDownValueSeconds - passedTime;
                    countDownNumberLabel.text = Mathf.Ceil ( timeLeft).ToString ();
                   
                    }, false, true, this );//we also "use a monobehaviour context" in unity so that it can been destroyed on scene load, there's no need for .DestroyOnLoad().KillWithTargetGameOBject(true), they're unnecessary
        }

        [EditorButton]
        public void HideGUI () {
            // Only the canvas is switched off; any running timer keeps going and calls this again
            // when it ends.
            canvasGameObject.SetActive ( false );
        }
        


        [EditorButton]
        void TestShowGUIWithCountDown () {//test only
            ShowGUI ( 20f, 10, true, "Starting In...",null, "descriptionnnnnn", null );
        }

        [EditorButton]
        void TestShowGUINoCountDown () {//test only
            ShowGUI ( 20f, 10, false, "Starting In...", null, "descriptionnnnnn", () => { Debug.Log ( "ok custom action" ); } );
        }

        [EditorButton]
        void TestRemoveAllListeners () {//test only
            okButton.onClick.RemoveAllListeners ();
        }
        

    }
}
