/*
 * Fronts a loss panel whose top label and tap-to-restart label are filled by ShowGUI, with a
 * button that runs the caller's restart action. Only the first singleton-flagged instance becomes
 * the static instance and, if dontDestroyOnLoad is set, persists across scene loads; later copies
 * stay unregistered. The three-argument ShowGUI forwards a duration of 100000000. The panel is
 * shown before the labels are filled, and the button's listeners are replaced so that only the
 * passed action remains.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.winLoss
{
    public class OMGuiLossScreenTapToRestart : MonoBehaviour
    {
        public static OMGuiLossScreenTapToRestart instance;
        [SerializeField]
        private Assets.com.cyborgAssets.gui.oneMethod.core.ShowGUIFor showGUIFor;
        [Header("GUI Elements")]
        public UnityEngine.UI.Text progressLabel;
        public UnityEngine.UI.Text tapToRestartLabel;

        public bool isSingleton = true;
        public bool dontDestroyOnLoad = true;

        public Button tapToRestartButton;

        void Awake()
        {
            if (isSingleton && instance == null)
            {
                instance = this;
                if (dontDestroyOnLoad) { DontDestroyOnLoad(gameObject); }
            }
        }

        #region external Calls
        public void HideGUI()
        {
            showGUIFor.HideGUI();
        }

        //only v1
        public void ShowGUI(string topMessage, string tapToRestartMessage, UnityEngine.Events.UnityAction tapAction)
        {
            ShowGUI(100000000, topMessage, tapToRestartMessage, tapAction);
        }

        //only v1
        public void ShowGUI(float _duration, string topMessage, string tapToRestartMessage, UnityEngine.Events.UnityAction tapAction)
        {
            showGUIFor.ShowGUI(_duration, 0, false);
            //fill labels
            progressLabel.text = topMessage;
            tapToRestartLabel.text = tapToRestartMessage;
            //tap to restart listener
            tapToRestartButton.onClick.RemoveAllListeners();
            if (tapAction != null) { tapToRestartButton.onClick.AddListener(tapAction); }
        }
        #endregion

    }
}
