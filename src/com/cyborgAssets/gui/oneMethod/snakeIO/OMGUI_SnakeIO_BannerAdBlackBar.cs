/*
 * Shows or hides one canvas object on request; with isSimpleSingleton set, each instance that
 * wakes overwrites the static reference, so the last one awake is used.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO {
    public class OMGUI_SnakeIO_BannerAdBlackBar : MonoBehaviour {

        public GameObject canvasGO;
        public static OMGUI_SnakeIO_BannerAdBlackBar instance;
        public bool isSimpleSingleton = true;

        void Awake () {
            if ( isSimpleSingleton ) {
                instance = this;
            }
        }


        public void ShowGUI () {
            canvasGO.SetActive ( true );
        }


        public void HideGUI () {
            canvasGO.SetActive ( false );
        }


    }
}
