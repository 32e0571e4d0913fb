// Stand-in for the project's off-screen indicator asset (an on-screen arrow toward a target, wrapped by Cyborg Assets): keeps target, colours and shown state; nothing is drawn.
using UnityEngine;

namespace Assets.com.cyborg3dParty.offscreenIndicator
{
    /// <summary>
    /// The arrow at the screen's edge that points at one target (the leading snake). It keeps the
    /// target and its colours and whether it is shown, and each LateUpdate works out from
    /// Camera.main whether the target is off screen, which is when the arrow would be visible.
    /// </summary>
    public class OffScreenIndicatorCyborg : MonoBehaviour
    {
        public static OffScreenIndicatorCyborg instance;

        public Color crownColorGold = new Color(1f, 0.84f, 0f, 1f);
        public Color crownColorSilver = new Color(0.75f, 0.75f, 0.75f, 1f);

        public Transform target;
        public Color skinColor = Color.white;
        public Color crownColor = Color.white;
        public bool isShown;

        /// <summary>Shown, with a live target outside the main camera's view (or behind it), as of the last LateUpdate.</summary>
        public bool IsTargetOffScreen { get; private set; }

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            if (instance == this) instance = null;
        }

        public void SetTarget(Transform _target, Color _skinColor, Color _crownColor)
        {
            target = _target;
            skinColor = _skinColor;
            crownColor = _crownColor;
            IsTargetOffScreen = ComputeOffScreen();
        }

        public void ShowIfHidden()
        {
            if (isShown) return;
            isShown = true;
            IsTargetOffScreen = ComputeOffScreen();
        }

        public void HideIfShow()
        {
            if (!isShown) return;
            Hide();
        }

        public void Hide()
        {
            isShown = false;
            IsTargetOffScreen = false;
        }

        void LateUpdate()
        {
            IsTargetOffScreen = ComputeOffScreen();
        }

        bool ComputeOffScreen()
        {
            if (!isShown || target == null) return false;
            Camera cam = Camera.main;
            if (cam == null) return false;
            Vector3 viewport = cam.WorldToViewportPoint(target.position);
            return viewport.z < 0f || viewport.x < 0f || viewport.x > 1f || viewport.y < 0f || viewport.y > 1f;
        }
    }
}
