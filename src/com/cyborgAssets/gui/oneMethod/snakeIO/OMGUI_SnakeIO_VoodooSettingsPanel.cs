using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO
{
    /// <summary>
    /// The settings panel of the snake game's menu: the Voodoo SDK's own privacy (GDPR) settings
    /// screen, which the SDK draws and closes itself.
    /// </summary>
    public class OMGUI_SnakeIO_VoodooSettingsPanel : MonoBehaviour
    {
        public static OMGUI_SnakeIO_VoodooSettingsPanel instance;
        public bool isSimpleSingleton = true;

        void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }
        }

        [EditorButton]
        public void ShowGUI()
        {
            VoodooSauce.ShowGDPRSettings(null);
        }
    }
}
