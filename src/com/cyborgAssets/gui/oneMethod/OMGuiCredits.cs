/*
 * Wraps a ShowGUIFor so other code can show or hide a credits panel through a static instance.
 * Only the first singleton-flagged instance to wake while instance is null registers, and it
 * survives scene loads only as a root object, since Unity keeps only root objects. The
 * parameterless ShowGUI passes a duration of 100000000.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod
{
    public class OMGuiCredits : MonoBehaviour
    {
        public static OMGuiCredits instance;

        [SerializeField]
        private Assets.com.cyborgAssets.gui.oneMethod.core.ShowGUIFor showGUIFor;

        public bool isSingleton = true;
        public bool dontDestroyOnLoad = true;

        void Awake()
        {
            if (isSingleton && instance == null)
            {
                instance = this;
                if (dontDestroyOnLoad)
                {
                    if (this.transform.root == this.transform)
                    {
                        DontDestroyOnLoad(gameObject);
                    }
                }
            }
        }

        public void HideGUI()
        {
            showGUIFor.HideGUI();
        }

        public void ShowGUI()
        {
            ShowGUI(100000000);
        }

        public void ShowGUI(float _duration)
        {
            showGUIFor.ShowGUI(_duration, 0, false);
        }
    }
}
