using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO
{
    /// <summary>
    /// Trailer overlay: a thumb image that follows the finger (or the mouse in the editor), so a
    /// recording shows where the screen is touched. ShowGUI and HideGUI switch its canvas on and off.
    /// Keep this component off canvasGO, so it goes on following while the canvas is hidden.
    /// </summary>
    public class ThumbTracker_Cyborg : MonoBehaviour
    {
        public static ThumbTracker_Cyborg instance;
        public bool isSimpleSingleton = true;

        public GameObject canvasGO;
        [Tooltip("The thumb image, on a screen-space overlay canvas: its position is in screen pixels")]
        public RectTransform thumbImage;

        void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }
        }

        void LateUpdate()
        {
            if (!canvasGO.activeInHierarchy)
            {
                return;
            }

            FollowPointer();
        }

        public void ShowGUI()
        {
            canvasGO.SetActive(true);
            FollowPointer();
        }

        public void HideGUI()
        {
            canvasGO.SetActive(false);
        }

        /// <summary>
        /// Puts the thumb on the first touch, or on the mouse when nothing touches the screen.
        /// </summary>
        void FollowPointer()
        {
            Vector3 pointer = Input.mousePosition;
            if (Input.touchCount > 0)
            {
                pointer = Input.GetTouch(0).position;
            }

            thumbImage.position = new Vector3(pointer.x, pointer.y, 0f);
        }
    }
}
