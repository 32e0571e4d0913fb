using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO
{
    /// <summary>
    /// Trailer overlay: a thumb image kept on a character on screen (the local snake's head), offset
    /// by a number of screen pixels, so a recording can point at it. ShowGUI(target) starts it and
    /// HideGUI stops it.
    /// </summary>
    public class CharacterThumbTracker_Cyborg : MonoBehaviour
    {
        public static CharacterThumbTracker_Cyborg instance;
        public bool isSimpleSingleton = true;

        public GameObject canvasGO;
        [Tooltip("The thumb image, on a screen-space overlay canvas: its position is in screen pixels")]
        public RectTransform thumbImage;
        [Tooltip("The camera the target is seen through; empty: Camera.main")]
        public Camera targetCamera;
        [Tooltip("Screen pixels from the target's point on screen to the thumb")]
        public Vector2 offset;

        Transform target;

        void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }
        }

        /// <summary>
        /// After the cameras have moved, puts the thumb on where the target is seen.
        /// </summary>
        void LateUpdate()
        {
            if (target == null || !canvasGO.activeInHierarchy)
            {
                return;
            }

            FollowTarget();
        }

        public void ShowGUI(Transform newTarget)
        {
            target = newTarget;
            canvasGO.SetActive(true);
            FollowTarget();
        }

        public void HideGUI()
        {
            canvasGO.SetActive(false);
            target = null;
        }

        void FollowTarget()
        {
            Camera viewCamera = targetCamera != null ? targetCamera : Camera.main;
            if (target == null || viewCamera == null)
            {
                return;
            }

            Vector3 screenPoint = viewCamera.WorldToScreenPoint(target.position);
            thumbImage.position = new Vector3(screenPoint.x + offset.x, screenPoint.y + offset.y, 0f);
        }
    }
}
