/*
 * Provides tween-based effects: a sequence that moves an object to a middle point, punches its
 * scale up, runs a callback, restores the scale and moves it on, plus static helpers that punch a
 * window's scale open or closed. Each sequence first completes and kills any tweens on the target,
 * then chains DOTween completion callbacks, using moves to the current position as timed holds
 * while scale tweens play. The public inspector fields feed the editor test buttons.
 */
using Assets.com.cyborgAssets.tweens;
using DG.Tweening;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod {
    public class OneMethodVFX : MonoBehaviour {


        /// <summary>
        /// Punch, duration, vibrato and elasticity values used only by TestTween.
        /// </summary>
        public Vector3 punch;
        public float duration;
        public int  vibrato;
        public float elasticiy;
        public Transform testObject;


        [Header("Test")]
        public RectTransform testRectTransform;
        public Text testTextLabel;

        [EditorButton]
        void EditorTestScaleToScreenCenter () {
            MovePunchScaleAndMoveBack ( testRectTransform, Vector3.zero, () => {
                testTextLabel.text = Time.time.ToString ();
            }, null );
        }

        public void MovePunchScaleAndMoveBackCenter (Transform target, UnityEngine.Events.UnityAction middleAction, UnityEngine.Events.UnityAction endAction) {
            Vector3 middlePosition = CameraExtensionGetPivots.GetCenter(Camera.main,10);
            MovePunchScaleAndMoveBack ( target, middlePosition, middleAction, endAction );
        }

        public void MovePunchScaleAndMoveBack (Transform target, Vector3 middlePosition, UnityEngine.Events.UnityAction middleAction, UnityEngine.Events.UnityAction endAction) {
            // This is an absolute target scale, not an offset: x and y go to 1.4 and z to 1, and
            // the start scale is restored afterwards.
            Vector3 punchScale = new Vector3 ( 1.4f, 1.4f, 1 );
            MovePunchScaleAndMoveBack ( target, middlePosition, middleAction, endAction, punchScale );
        }

        public void MovePunchScaleAndMoveBack (Transform target, Vector3 middlePosition, UnityEngine.Events.UnityAction middleAction, UnityEngine.Events.UnityAction endAction, Vector3 punchScale, float startToMiddleDuration = 0.5f, float punchUpDuration = 0.2f, float punchBackDuration = 0.2f, float middleToEndDuration = 0.5f) {
            // Kill with complete forces running tweens to their end and also ends infinite loops
            // and completed tweens kept alive; looping makes sure tweens started in their
            // completion callbacks are finished too.
            while ( DOTween.IsTweening ( target ) ) {
                DOTween.Kill ( target, true );
            }
            // The end point is read after the kill loop, so it is where any earlier tween left the
            // target, and the object returns there.
            MovePunchScaleAndMove ( target, middlePosition, target.position, middleAction, endAction, punchScale, startToMiddleDuration, punchUpDuration, punchBackDuration, middleToEndDuration );
        }

        public void MovePunchScaleAndMove (Transform target, Vector3 middlePosition, Vector3 endPosition, UnityEngine.Events.UnityAction middleAction, UnityEngine.Events.UnityAction endAction) {
            Vector3 punchScale = new Vector3 ( 1.4f, 1.4f, 1 );
            MovePunchScaleAndMove ( target, middlePosition, endPosition, middleAction, endAction, punchScale );
        }

        public void MovePunchScaleAndMove (Transform target, Vector3 middlePosition, Vector3 endPosition, UnityEngine.Events.UnityAction middleAction, UnityEngine.Events.UnityAction endAction, Vector3 punchScale, float startToMiddleDuration = 0.5f, float punchUpDuration = 0.2f, float punchBackDuration = 0.2f, float middleToEndDuration = 0.5f) {
            while ( DOTween.IsTweening ( target ) ) {
                DOTween.Kill ( target, true );
            }
            Vector3 startPosition = target.position;
            // Read after the kill loop so the restored scale is a settled value and not one caught
            // mid-punch.
            Vector3 startScale = target.localScale;

            // With the default durations: move 0.5s, grow 0.2s, middleAction, shrink 0.2s, move
            // 0.5s, endAction, about 1.4s in total.
            target.DOMove ( middlePosition, startToMiddleDuration ).OnComplete ( () => {
                target.DOScale ( punchScale, punchUpDuration );
                // Moving to the position it already holds acts as a timer that completes in step
                // with the scale tween, so middleAction runs when the punch peaks.
                target.DOMove ( target.position, punchUpDuration ).OnComplete ( () => {
                    if ( middleAction != null ) {
                        middleAction ();
                    }
                    target.DOScale ( startScale, punchBackDuration );
                    target.DOMove ( target.position, punchBackDuration ).OnComplete ( () => {
                        target.DOMove ( endPosition, middleToEndDuration ).OnComplete ( () => {
                            if ( endAction != null ) {
                                endAction ();
                            }
                        } );
                    } );
                } );

            } );
        }

        /// <summary>
        /// Rewinding first returns any earlier tween on the window to its start values, so repeated
        /// calls do not stack punches; the punch is added to the current scale and springs back.
        /// </summary>
        public static void ShowObjectByScale ( Transform _window, bool _autoEnableGameObject ) {
            if ( _autoEnableGameObject ) {
                _window.gameObject.SetActive ( true );
            }
            _window.DORewind ();
            _window.DOPunchScale ( new Vector3 ( 0.2f, 0.2f, 0 ), 0.5f, 6, 2 );
        }

        public static void  HideObjectByScale ( Transform _window, bool _autoDisableGameObject ) {

            _window.DORewind ();
            // A shorter inward punch; the object is deactivated only once the punch has finished,
            // so the shrink stays visible.
            _window.DOPunchScale ( new Vector3 ( -0.2f, -0.2f, 0 ), 0.25f, 6, 2 ).OnComplete ( () => {
                if ( _autoDisableGameObject ) {
                    _window.gameObject.SetActive ( false );
                }
            } );
        }


        [EditorButton]
        void TestTween () {
            testObject.DOPunchScale ( punch, duration, vibrato, elasticiy);
        }

    }

}
