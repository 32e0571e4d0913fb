/*
 * Plays the assigned ScaleUpDown animation whenever a pointer presses this UI element; the same
 * call is also exposed as an editor button.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.com.cyborgAssets.gui
{
    public class TapButton : MonoBehaviour, IPointerDownHandler
    {
        public Assets.com.cyborgAssets.tweens.ScaleUpDown scaleUpDown;

        [EditorButton]
        public void OnTap()
        {
            scaleUpDown.ResetScaleAndStartAnimation(1);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnTap();
        }
    }
}
