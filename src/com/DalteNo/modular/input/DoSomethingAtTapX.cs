/*
 * Counts pointer presses, either a first touch beginning or a left mouse button press, and fires
 * onTargetReached when the count equals targetTap. Update drops presses over UI and presses made
 * within ignoreDuration of the level loading, then hands each accepted press to OnTap. OnTap
 * increments the count and, after firing, disables the component so Update stops polling until
 * ResetTapCountAndEnable restores it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.com.DalteNo.modular.input
{
    public class DoSomethingAtTapX : MonoBehaviour
    {
        public string help = "calls a method when the tap count reaches x";
        public string help1 = "works with mouse & touches";
        public int targetTap = 1;
        public float ignoreDuration;
        public bool ignoreGUITaps = true;

        private int tapCount = 0;

        void Update()
        {
            if (ignoreGUITaps && Assets.com.cyborgAssets.input.EventSystemCyborg.IsPointerOverGameObject() == true)
            {
                return;
            }

            if ((Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
            {
                if (ignoreDuration < Time.timeSinceLevelLoad)
                {
                    OnTap();
                }
            }
        }

        [EditorButton]
        void OnTap()
        {
            //if ignoreGUItap and gui, return
            if (ignoreGUITaps)
            {
                if (EventSystem.current.IsPointerOverGameObject() == true)
                {
                    return;
                }
            }

            tapCount += 1;

            // Equality rather than >= means the event fires once per cycle, and a targetTap of 0
            // or below is never reached.
            if (tapCount == targetTap)
            {
                onTargetReached.Invoke();
                enabled = false;
            }
        }

        public UnityEngine.Events.UnityEvent onTargetReached;

        public void ResetTapCountAndEnable()
        {
            tapCount = 0;
            enabled = true;
        }
    }
}
