/*
 * Exposes a loading panel through a static singleton; ShowGUI passes the minimum display time to
 * ShowGUIFor with no countdown and its fourth flag set to true. The first singleton-flagged
 * instance registers and can persist across scenes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.windows
{
    public class OMGuiLoadingMinTime : MonoBehaviour
    {
        public static OMGuiLoadingMinTime instance;
        public Assets.com.cyborgAssets.gui.oneMethod.core.ShowGUIFor showGUIFor;

        public bool isSingleton = true;
        public bool dontDestroyOnLoad = true;

        void Awake()
        {
            if (isSingleton && instance == null)
            {
                instance = this;
                if (dontDestroyOnLoad) { DontDestroyOnLoad(gameObject); }
            }
        }

        public void ShowGUI(float _minDuration)
        {
            showGUIFor.ShowGUI(_minDuration, 0, false, true);
        }

    }
}
