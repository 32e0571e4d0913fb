/*
 * Each time the object is enabled, optionally stops the target graphic from receiving raycasts,
 * then turns raycasts back on after enableRaycastTargetAfter through a timer attached to this
 * component, so early taps are not caught by that graphic.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.input
{
    public class EnableGUIRaycastTargetAfter : MonoBehaviour
    {
        public Graphic targetGUI;

        [Header("auto disable in OnEnable()")]
        public bool autoDisableRaycastTarget = true;

        public float enableRaycastTargetAfter = 0.2f;

        void OnEnable()
        {
            if (autoDisableRaycastTarget) { targetGUI.raycastTarget = false; }

            this.AttachTimer(enableRaycastTargetAfter, () =>
            {
                targetGUI.raycastTarget = true;
            }, null, false, true);
        }
    }
}
