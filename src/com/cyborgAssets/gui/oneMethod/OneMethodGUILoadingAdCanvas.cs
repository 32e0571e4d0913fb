using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod
{
    /// <summary>
    /// Loading panel shown for a short time while an ad is being opened, so the tap that asked for
    /// the ad does not land on the game meanwhile.
    /// </summary>
    public class OneMethodGUILoadingAdCanvas : MonoBehaviour
    {
        public static OneMethodGUILoadingAdCanvas instance;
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
        /// Shows the panel, which hides itself after _duration seconds.
        /// </summary>
        public void ShowGUI(float _duration)
        {
            showGUIFor.ShowGUI(_duration, 0, false);
        }
    }
}
