using Assets.com.cyborgAssets.tweens;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod {
    /// <summary>
    /// Short top-of-screen notification that hides itself after a duration.
    /// </summary>
    public class OneMethodGUITopNotification : MonoBehaviour {

        public static OneMethodGUITopNotification instance;
        public bool dontDestroyOnLoad = true;
        public bool autoDisableGameObject = true;

        [Tooltip ( "to enable or disable the whole canvas ( the notification is a modular canvas )" )]
        public GameObject canvasGameObject;

        public Transform panel;
        public Image iconImage;
        public Sprite defaultIconSprite;
        public Sprite emptySprite;
        public Text label;

        public ScaleUpDown scaleUpDown;

        Timer _timerRef;

        /// <summary>
        /// Only the first instance becomes the singleton; DontDestroyOnLoad is applied only when it
        /// sits at the root.
        /// </summary>
        void Awake () {
            if ( instance == null ) {
                instance = this;
                if ( dontDestroyOnLoad ) {
                    if ( transform.root == transform ) {//the logic here: if we allow don't destroy on load, but there is another component of this type in the root of the hierchy, then DONT DONT DONT call don't destroy on load, the other component's awake call will do it
                        DontDestroyOnLoad(gameObject);
                    } else {
                        //do NOT call DontDestroyOnLoad, it will log an error.
                    }
                }
            }
        }

        void Start () {
            if ( autoDisableGameObject ) {
                gameObject.SetActive ( false );
            }
        }


        public void ShowNotificationDefaultDuration (Sprite _iconSprite, string _text) {
            ShowNotification ( 2, _iconSprite, _text );//2 sec
        }

        /// <summary>
        /// A null icon falls back to defaultIconSprite. Calling again cancels the earlier hide
        /// timer, so the newest text gets its full duration.
        /// </summary>
        public void ShowNotification (float _duration, Sprite _iconSprite, string _text) {
            label.text = _text;
            if ( _iconSprite == null ) {
                iconImage.sprite = defaultIconSprite;
            } else {
                iconImage.sprite = _iconSprite;
            }
            canvasGameObject.SetActive ( true );
            // scaleUpDown is optional here, unlike in the modal.
            if ( scaleUpDown != null ) {
                scaleUpDown.ResetScaleAndStartAnimation(1);
            }

            if ( _timerRef != null ) {
                _timerRef.Cancel ();
            }
            _timerRef = Timer.Register ( _duration, () => { canvasGameObject.SetActive ( false ); }, null, false, true, this );
        }

        [EditorButton]
        public void HideNotification () {
            // The timer is cancelled so it cannot hide a notification shown after this call.
            if ( _timerRef != null ) {
                _timerRef.Cancel ();
            }
            canvasGameObject.SetActive ( false );
        }

        [EditorButton]
        void TestShowNotification () {//test only
            ShowNotification ( 1.5f, null, "Hey there" );
        }

    }
}
