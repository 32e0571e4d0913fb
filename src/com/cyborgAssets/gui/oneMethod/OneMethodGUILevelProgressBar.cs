using Assets.com.cyborgAssets.gui.oneMethod.core;
using Assets.com.cyborgAssets.utils.strings;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod
{
    /// <summary>
    /// In-game bar of the level progress: the current progress fills the bar, the best progress
    /// fills the optional best bar behind it, and a label shows the kill count. Progress is given
    /// as ratios of the target score, where 1 is the full bar; ratios past 1 keep the bar full and
    /// the label goes past 100%.
    /// </summary>
    public class OneMethodGUILevelProgressBar : MonoBehaviour
    {
        public static OneMethodGUILevelProgressBar instance;

        [SerializeField]
        ShowGUIFor showGUIFor;

        public bool isSimpleSingleton = true;
        public bool dontDestroyOnLoad = true;

        [Header("GUI Elements")]
        [Tooltip("Filled by the current progress; tinted with the local player's colour")]
        public Image progresBarImage;
        [Tooltip("The bar's track; tinted with a darker local player's colour")]
        public Image progressBarImageBackground;
        [Tooltip("Optional, filled by the best progress")]
        public Image bestProgressBarImage;
        [Tooltip("Optional, the current progress as a percentage")]
        public Text progressLabel;
        public Text killCountLabel;

        void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }
            if (dontDestroyOnLoad)
            {
                // Only a root object can be kept across scene loads.
                if (transform.root == transform)
                {
                    DontDestroyOnLoad(gameObject);
                }
            }
        }

        #region external Calls
        /// <summary>
        /// Shows the bar until HideGUI is called.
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

        public void UpdateKillCount(string killCountString)
        {
            killCountLabel.text = killCountString;
        }

        /// <summary>
        /// currentRatio is this run's points and bestRatio the high score, both divided by the
        /// target score: 0.25 fills a quarter of the bar.
        /// </summary>
        public void UpdateProgressBar(float currentRatio, float bestRatio)
        {
            progresBarImage.fillAmount = Mathf.Clamp01(currentRatio);

            if (bestProgressBarImage != null)
            {
                bestProgressBarImage.fillAmount = Mathf.Clamp01(bestRatio);
            }

            if (progressLabel != null)
            {
                progressLabel.text = StringFormatterCyborg.GetPercentage_DD_FF(currentRatio);
            }
        }
        #endregion
    }
}
