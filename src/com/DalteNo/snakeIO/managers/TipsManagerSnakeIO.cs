/*
 * Shows localized tips from a saved list of I2 Localization term names. Each time the component is
 * enabled it moves to the next term and writes that term's translation into the main menu's
 * tipsLabel. GetCurrentString translates the current term without moving on. A term with no
 * translation is logged and shown as an empty string.
 */
using Assets.com.cyborgAssets.dataTypes.arrays;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.score.olScore;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
    /// Description of TipsManagerSnakeIO.
    /// </summary>
    public class TipsManagerSnakeIO : MonoBehaviour
    {
        public ManagersRefs managersRefs;
        /// <summary>
        /// Keeps the term names and which one is current, so the tip moves on by one each time this
        /// is enabled.
        /// </summary>
        public SavedListString savedListString;

        void OnEnable()
        {
            ShowNextLabel();
        }

        public string GetCurrentString()
        {
            var termName = savedListString.GetCurrentItem();
            var text = string.Empty;
            var success = LocalizationManager.TryGetTranslation(termName, out text);
            if (!success)
            {
                Debug.LogError($"No translation found for term = {termName}" + $"In tips manager");
                text = string.Empty;
            }
            return text;
        }

        public void ShowNextLabel()
        {
            var termName = savedListString.GetNextItem();
            var text = string.Empty;
            var success = LocalizationManager.TryGetTranslation(termName, out text);
            if (!success)
            {
                Debug.LogError($"No translation found for term = {termName}" + $"In tips manager");
                text = string.Empty;
            }
            managersRefs.oMGuiSnakeIOMainMenu.tipsLabel.text = text;
        }

    }
}
