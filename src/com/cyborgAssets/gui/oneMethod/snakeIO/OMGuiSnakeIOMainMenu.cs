/*
 * Fronts the main menu panel, filling its best-progress label, player name field and progress
 * slider and wiring the play button, while a ShowGUIFor handles showing and hiding. Awake
 * registers the latest instance as the static singleton when flagged and keeps root objects across
 * scene loads. The four-argument ShowGUI shows the panel first, then fills the fields and replaces
 * any earlier play listener with the given one.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO
{
    public class OMGuiSnakeIOMainMenu : MonoBehaviour
    {
        public bool isSimpleSingleton = true;

        public static OMGuiSnakeIOMainMenu instance;

        [SerializeField]
        private Assets.com.cyborgAssets.gui.oneMethod.core.ShowGUIFor showGUIFor;

        public bool dontDestroyOnLoad = true;

        [Header("GUI Elements")]
        public Text bestProgressValueLabel;
        public InputField playerNameInputField;

        public UnityEngine.UI.Button playButton;
        public UnityEngine.UI.Slider progressSlider;
        public UnityEngine.UI.Text tipsLabel;

        public UnityEngine.UI.Text gameNameLabel;
        public UnityEngine.UI.Text aiLabel;

        public string GameTitle { get { return gameNameLabel.text; } set { gameNameLabel.text = value; } }
        /// <summary>
        /// A value of a single dot clears the label instead of displaying the dot.
        /// </summary>
        public string AIString { get { return aiLabel.text; } set { if (value == ".") { value = string.Empty; } aiLabel.text = value; } }

        [Header("No ads ref - in settings panel -")]
        [Header("only assigned in V3 gui")]
        public Voodoo.Sauce.Components.NoAdsButton noAdsButton;

        void Awake()
        {
            if (isSimpleSingleton) { instance = this; }
            if (dontDestroyOnLoad)
            {
                // DontDestroyOnLoad applies only to root objects, so a nested menu stays with its
                // scene.
                if (this.transform.root == this.transform)
                {
                    DontDestroyOnLoad(gameObject);
                }
            }
        }

        #region external Calls
        public void HideGUI()
        {
            showGUIFor.HideGUI();
        }

        //only v1
        public void ShowGUI()
        {
            showGUIFor.ShowGUI();
        }

        public void ShowGUI(string bestProgressValue, string playerName, float progressRatio, UnityEngine.Events.UnityAction _playButtonAction)
        {
            showGUIFor.ShowGUI(1000000000, 0, false);
            //labels
            bestProgressValueLabel.text = bestProgressValue;
            playerNameInputField.text = playerName;

            //progress slider
            progressSlider.value = progressRatio;
            // Clearing first stops listeners from earlier calls firing alongside the new one; a
            // null action leaves the button with no listener.
            playButton.onClick.RemoveAllListeners();
            if (_playButtonAction != null) { playButton.onClick.AddListener(_playButtonAction); }
        }
        #endregion
    }
}
