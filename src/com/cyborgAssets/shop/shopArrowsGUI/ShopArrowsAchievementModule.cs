/*
 * Shows or hides a panel that describes what unlocks a shop item, with a text label and a progress
 * slider. ShowAchievement fills the label with the localized description. It sets the slider to
 * the player's highscore for the item's achievement type divided by the points needed. It then
 * plays a VFXManager effect on the panel, shows it and raises OnShowedAchievementGUI.
 * HideAchievement hides the panel and raises OnHidedAchievementGUI.
 */
using Assets.com.DalteNo.boxHit.vfx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Assets.com.cyborgAssets.shop.shopArrowsGUI
{
    public class ShopArrowsAchievementModule : MonoBehaviour
    {
        public ShopArrowsGUIRefs shopArrowsGUIRefs;

        [Header("Achievement description")]
        public GameObject achievementDescriptionGO;
        public Text achievementLabel;
        public Slider achievementSlider;

        public UnityEvent OnShowedAchievementGUI;
        public UnityEvent OnHidedAchievementGUI;

        public void ShowAchievement(ShopSingleItem shopSingleItem)
        {
            ShopItems shopItems = shopArrowsGUIRefs.shopItemsContainer.shopItems;
            //1. update description text
            string achievementDescription = ShopItemsLocalization.GetAchievementDescription(shopItems,shopSingleItem);
            achievementLabel.text = achievementDescription;

            //2. update the achievement slider
            AchievementType achievementType = shopItems.GetAchievementTypeByID(shopSingleItem.achievemntTypeUniqueSaveID);
            // When no type matches the item's id, the slider keeps its previous value, but the
            // label is still set and the panel still shown.
            if (achievementType == null)
            {
                Debug.LogError("Achievement is null, shop item achievement unique save id is probably wrong, will not update shop item slider");
            }
            else
            {
                int currentAchievementHighscore = achievementType.savedData.achievementHighscore;
                int achievementPointsToUnlockShopItem = shopSingleItem.achievementPointsToUnlock;
                // The cast avoids integer division: a highscore of 30 against 120 points needed
                // gives 0.25, not 0, and the slider's own range decides how values past its
                // maximum appear.
                float sliderValue = (float)currentAchievementHighscore / achievementPointsToUnlockShopItem;
                achievementSlider.value = sliderValue;
            }

            //3. VFX & GUI
            VFXManager.instance.PunchScaleKeepVolume_Lock_SnakerIO(achievementDescriptionGO.transform);
            achievementDescriptionGO.SetActive(true);
            OnShowedAchievementGUI.Invoke();
        }

        public void HideAchievement()
        {
            achievementDescriptionGO.SetActive(false);
            OnHidedAchievementGUI.Invoke();
        }

        public void SetAchievementLabel(string _text)
        {
            achievementLabel.text = _text;
        }

        public void SetAchievementSlider(float sliderValue)
        {
            achievementSlider.value = sliderValue;
        }
    }
}
