using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod
{
    /// <summary>
    /// Loading panel that covers the screen while a scene loads: shown before the load starts and
    /// hidden by the loaded scene. It has no time limit, so it is kept across scene loads until
    /// HideGUI is called.
    /// </summary>
    public class OneMethodGUILoadingCanvas : MonoBehaviour
    {
        public static OneMethodGUILoadingCanvas instance;
        public Assets.com.cyborgAssets.gui.oneMethod.core.ShowGUIFor showGUIFor;

        public bool isSingleton = true;
        public bool dontDestroyOnLoad = true;

        void Awake()
        {
            // The first instance claims the static reference; later ones are ignored.
            if (isSingleton && instance == null)
            {
                instance = this;
                if (dontDestroyOnLoad)
                {
                    // Only a root object can be kept across scene loads.
                    if (transform.root == transform)
                    {
                        DontDestroyOnLoad(gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the panel until HideGUI is called.
        /// </summary>
        [EditorButton]
        public void ShowGUI()
        {
            showGUIFor.ShowGUI();
        }

        [EditorButton]
        public void HideGUI()
        {
            showGUIFor.HideGUI();
        }
    }
}
