using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO {
    /// <summary>
    /// Solves the delay in GUI rendering ( the world is shown for a second...then the GUI draws, it beats the purpose of a ready GUI
    /// </summary>
    public class OMGUI_SnakeIO_GUIRenderDelayBugSolver : MonoBehaviour {

        /// <summary>
        /// Deactivates cameraGameObject from the first Update onward.
        /// </summary>
        public static OMGUI_SnakeIO_GUIRenderDelayBugSolver instance;
        public GameObject cameraGameObject;
        public bool isSimpleSingleton = true;
        public bool deactivateOnUpdate = true;

        void Awake () {
            if ( isSimpleSingleton ) {
                instance = this;
            }
        }

        /// <summary>
        /// This runs every frame while enabled, so any code that turns the camera back on is undone
        /// the next frame unless deactivateOnUpdate is cleared.
        /// </summary>
        void Update () {
            if ( deactivateOnUpdate ) {
                cameraGameObject.SetActive ( false );
            }
        }

    }
}
