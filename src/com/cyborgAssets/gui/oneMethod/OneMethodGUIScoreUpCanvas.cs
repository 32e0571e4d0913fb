/*
 * Shows floating score labels over world positions by cycling through a fixed pool of UI modules.
 * Each call takes the next module round-robin, writes the label and score, places it at the world
 * point's screen position, and tweens it up by a world offset, then either down by bounceDownValue
 * or held in place, before hiding it. Overloads fill in preset offsets and durations, and the
 * viewport overloads first turn a viewport point into a world point. GetActiveScoreUpModule
 * returns the last module handed out so callers can adjust it after showing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod {
    public class OneMethodGUIScoreUpCanvas : MonoBehaviour {

        [Header ( "Public for debug" )]
        public OneMethodGuiScoreUpModule activeScoreUpModule;
 
        public static OneMethodGUIScoreUpCanvas instance;
        public bool isSimpleSingleton = true;
        public bool dontDestroyOnLoad = true;
        public bool disableOnAwake = true;
        public bool disableOnStart;

        [Header ( "the pool of score panels to use" )]
        [SerializeField]
        OneMethodGuiScoreUpModule[] scoreUpModulesArray;
        /// <summary>
        /// Index of the next pool slot to hand out; it wraps to 0 once it reaches the array length.
        /// </summary>
        int arrayIndex;

        [Header ( "Auto refs" )]
        public Camera mainCameraMine;

        [Header ( "Test" )]
        public Vector3 testWorldPos;
        public string testLabelString;
        public string testScoreString;
        public bool testMoveDown;

        /// <summary>
        /// World-space vertical offset added to the wait position when moveDown is set; with this
        /// default of -1 and the default (0,1,0) rise, the label ends where it started.
        /// </summary>
        public float bounceDownValue = -1;
        public Vector3 testDeltaMovement;
        public float testMovementDuration;
        public float testStillDuration;
        
        void Awake () {
            // Each new instance replaces the static reference, so the last one to wake wins; a copy
            // it replaces that was kept from an earlier scene is destroyed.
            if(isSimpleSingleton) { 
            if ( instance != null && instance.gameObject.scene != gameObject.scene ) {
                Destroy ( instance.gameObject );
            }
            instance = this;
            }
            if ( dontDestroyOnLoad && transform.root == transform ) {
                DontDestroyOnLoad ( gameObject );
            }
             // Replaces any camera set in the inspector with Camera.main on every Awake.
             mainCameraMine = Camera.main;
            if ( disableOnAwake ) {
                HideGUI ();
            }
            
        }
        
        void Start () {
            if ( disableOnStart ) {
                HideGUI ();
            }

        }

        public void HideGUI () {
            // Only turns off each module's labels; running tweens keep going, and their
            // completions disable the labels again.
            for ( int i = 0; i < scoreUpModulesArray.Length; i++ ) {
                scoreUpModulesArray[i].DisableGUI ();
            }
        }

        public void ShowScoreUp (Vector3 _worldSpacePos, string _label,string _score ) {//default
            ShowScoreUp ( _worldSpacePos, _label, _score, true );
        }

        public void ShowScoreUp (Vector3 _worldSpacePos, string _label, string _score,bool moveDown) {//default
            // Defaults: a rise of 1 world unit over 0.4s, then a 0.4s second leg.
            ShowScoreUp ( _worldSpacePos, _label, _score, new Vector3 ( 0, 1, 0 ), 0.4f, 0.4f, moveDown );
        }

        public void ShowScoreUpBlocks48 (Vector3 _worldSpacePos, string _label, string _score) {//mergeblocks
            // Preset: a half-unit rise over 1.5s and a zero-length second leg, so the label hides
            // as soon as it arrives.
            ShowScoreUp ( _worldSpacePos, _label, _score, new Vector3 ( 0, 0.5f, 0 ), 1.5f, 0f, false );
        }

        public void ShowScoreUpCrashCar (Vector3 _worldSpacePos, string _label, string _score,bool moveDown) {//super long
            ShowScoreUp(_worldSpacePos, _label, _score, new Vector3(0, 0.5f, 0), 0.4f, 0.2f,moveDown);
        }

        public void ShowScoreUpViewPort ( Vector3 viewPort, string _label, string _score ) {
            // Depth 10 is the distance from the camera at which the viewport point is placed in
            // the world.
            ShowScoreUpViewPort ( new Vector3 ( viewPort.x, viewPort.y, 10 ), _label, _score, new Vector3 ( 0, 0.5f, 0 ), 1.5f, 0f, false );
        }

        public void ShowScoreUpViewPort (Vector3 viewPort, string _label, string _score,Vector3 _deltaMovement, float _movementDuration, float _stillDuration, bool moveDown) {
            Vector3 worldSpacePos = mainCameraMine.ViewportToWorldPoint ( viewPort );
            ShowScoreUp ( worldSpacePos, _label, _score, _deltaMovement, _movementDuration, _stillDuration, moveDown );
        }

        public void ShowScoreUp (Vector3 _worldSpacePos, string _label, string _score, Vector3 _deltaMovement, float _movementDuration, float _stillDuration) {
            ShowScoreUp ( _worldSpacePos, _label, _score, _deltaMovement, _movementDuration, _stillDuration, true );
        }

        public void ShowScoreUp (Vector3 _worldSpacePos, string _label, string _score,Vector3 _deltaMovement, float _movementDuration,float _stillDuration,bool moveDown) {
            OneMethodGuiScoreUpModule scoreUpModule = GetScoreUpModule ();
            scoreUpModule.scoreLabel.text = _label;
            scoreUpModule.scoreValueLabel.text = _score;

            //the modules are pooled, so rewind any tween still running on a reused module
            scoreUpModule.rectTransformMine.DORewind ( true );

            // The module's rect is placed in screen space, so every world point is projected
            // through the camera before it is used as a position or tween target.
            Vector3 screenSpacePos = mainCameraMine.WorldToScreenPoint ( _worldSpacePos );
            scoreUpModule.rectTransformMine.position = screenSpacePos;


            Vector3 worldSpacePosWaitPosition = _worldSpacePos + _deltaMovement;
            Vector3 screenSpacePosWaitPosition = mainCameraMine.WorldToScreenPoint(worldSpacePosWaitPosition);

            Vector3 worldSpacePosEndPosition;
            // E.g. origin (2,0,0) and delta (0,1,0) give a wait point of (2,1,0); with moveDown
            // and bounceDownValue -1 the end is (2,0,0), otherwise the end equals the wait point
            // and the second tween just holds for _stillDuration.
            if ( moveDown ) {
                worldSpacePosEndPosition = worldSpacePosWaitPosition + new Vector3 ( 0, bounceDownValue, 0 );
            } else {
                worldSpacePosEndPosition = worldSpacePosWaitPosition;
            }

            Vector3 screenSpacePosEndPosition = mainCameraMine.WorldToScreenPoint ( worldSpacePosEndPosition );

            // Targets are screen points fixed at this moment, so if the camera moves during the
            // tween, the label does not follow the world point.
            scoreUpModule.rectTransformMine.DOMove(screenSpacePosWaitPosition,_movementDuration).OnComplete(()=> { 
                scoreUpModule.rectTransformMine.DOMove(screenSpacePosEndPosition, _stillDuration).OnComplete(() => {
                    scoreUpModule.DisableGUI ();
                    }); 
                });

            // Labels are enabled only after the setup above, and the inner OnComplete disables
            // them again, which leaves the pooled module ready for reuse.
            scoreUpModule.EnableGUI();
        }

        /// <summary>
        /// Returns the score up module that was shown last, so it can be adjusted after showing it
        /// </summary>
        /// <returns></returns>
        public OneMethodGuiScoreUpModule GetActiveScoreUpModule () {
            // When nothing has been shown yet, this takes the next pool slot and so advances the
            // round-robin index.
            if ( activeScoreUpModule == null ) {
                Debug.LogError ( "No active score up module, call this method after showing a scoreup, will return next score up instead" );
                activeScoreUpModule = GetScoreUpModule ();
            }
            return activeScoreUpModule;
        }

        /// <summary>
        /// NOTE! don't call this each frame to set something, it will change the score up, use GetActive... above...
        /// </summary>
        /// <returns></returns>
        OneMethodGuiScoreUpModule GetScoreUpModule () {
            // Round-robin: with 3 modules, calls return slots 0, 1, 2, 0 and so on, so a fourth
            // score-up in quick succession reuses the first module while it may still be
            // animating.
            if ( arrayIndex >=scoreUpModulesArray.Length ) {
                arrayIndex = 0;
            }
            OneMethodGuiScoreUpModule module = scoreUpModulesArray[arrayIndex];
            activeScoreUpModule = module;
            arrayIndex++;
            return module;
        }

        [EditorButton]
        void TestShowScoreUpWithTestParams () {//test only
            // Uses the inspector test fields so the whole animation can be tuned from the editor.
            ShowScoreUp ( testWorldPos, testLabelString, testScoreString, testDeltaMovement, testMovementDuration, testStillDuration,testMoveDown );
        }

        [EditorButton]
        void TestShowScoreUp () {//test only
            ShowScoreUp ( Vector3.zero, "Hello", "+3" );
        }

        [EditorButton]
        void TestShowScoreUpDetailed () {//test only
            ShowScoreUp ( Vector3.zero, "Hello", "+3", new Vector3 ( 0, 200, 0 ), 1f, 2f );
        }
        
    }
}
