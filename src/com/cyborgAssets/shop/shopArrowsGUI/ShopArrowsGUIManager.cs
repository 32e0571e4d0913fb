/*
 * Runs a shop view that steps through items with left and right arrows. While it is enabled,
 * browsing starts from the committed selection, and every TemporarySelectedItemChanged triggers a
 * redraw. The redraw hides arrows at the list ends and clears the shop button's notification when
 * it points at the shown item or at nothing. It also shows the achievement panel for locked items.
 * Disabling resets the temporary selection to the committed item.
 */
using Assets.com.cyborgAssets.gui.oneMethod;
using UnityEngine;

namespace Assets.com.cyborgAssets.shop.shopArrowsGUI
{
    public class ShopArrowsGUIManager : MonoBehaviour
    {
        public ShopArrowsGUIRefs shopArrowsGUIRefs;

        public GameObject rightArrow;
        public GameObject leftArrow;

        /// <summary>
        /// Unity calls OnEnable before Start on first activation, so this flag skips the reset
        /// there and Start does it instead; on later re-enables Start does not run, so OnEnable
        /// resets.
        /// </summary>
        bool startWasCalled = false;

        void Start()
        {
            startWasCalled = true;
            shopArrowsGUIRefs.shopItemsContainer.shopItems.SetTemporarySelectedItem(shopArrowsGUIRefs.shopItemsContainer.shopItems.GetSelectedItem());
            UpdateGUI();
        }

        void OnEnable()
        {
            ShopItems.TemporarySelectedItemChanged += OnTemporaryItemChanged;
            if (startWasCalled)
            {
                shopArrowsGUIRefs.shopItemsContainer.shopItems.SetTemporarySelectedItem(shopArrowsGUIRefs.shopItemsContainer.shopItems.GetSelectedItem());
            }
            UpdateGUI();
        }

        private void OnDisable()
        {
            ShopItems.TemporarySelectedItemChanged -= OnTemporaryItemChanged;
            // Leaving the view discards any item that was browsed but not selected.
            shopArrowsGUIRefs.shopItemsContainer.shopItems.SetTemporarySelectedItem(shopArrowsGUIRefs.shopItemsContainer.shopItems.GetSelectedItem());
        }


        [EditorButton]
        void OnTemporaryItemChanged()
        {
            UpdateGUI();
        }

        void UpdateGUI()
        {
            ShopItems shopItems = shopArrowsGUIRefs.shopItemsContainer.shopItems;
            //1.1 Update left right arrows
            int temporaryItemIndex = shopArrowsGUIRefs.shopItemsContainer.shopItems.GetTemporaryOrSelectedItemIndex();

            ShopSingleItem shopSingleItem = shopItems.shopItemsList[temporaryItemIndex];
            //1.2 Update left / right arrows
            bool showArrow = true;
            // With 5 items, index 0 hides the left arrow and index 4 hides the right; with one
            // item, both are hidden.
            if (temporaryItemIndex == 0)
            {
                showArrow = false;
            }
            leftArrow.SetActive(showArrow);

            showArrow = true;
            if (temporaryItemIndex == (shopArrowsGUIRefs.shopItemsContainer.shopItems.shopItemsList.Count - 1))
            {
                showArrow = false;
            }
            rightArrow.SetActive(showArrow);
            //2. Gameplay buttons notification
            string shopButtonNotificationID = shopItems.shopButtonNotificationID;
            OMGUINotificationData omguiNotificationData = OneMethodGUIButtonNotification.LoadV1Data(shopButtonNotificationID);
            // An empty source id also clears the notification, so it never stays up without an
            // item behind it.
            if (omguiNotificationData.sourceItemID == shopSingleItem.uniqueSaveID || string.IsNullOrEmpty(omguiNotificationData.sourceItemID))
            {
                shopArrowsGUIRefs.shopButtonNotification.SaveHideNotification();
            }
            //3.1 Update achievement gui
            bool isUnlocked = shopSingleItem.savedData.isUnlocked;
            if (isUnlocked == true)
            {
                shopArrowsGUIRefs.shopArrowsAchievementModule.HideAchievement();
            }
            else
            {
                shopArrowsGUIRefs.shopArrowsAchievementModule.ShowAchievement(shopSingleItem);
            }
        }

        [EditorButton]
        public void RightArrowClickActions()
        {
            // The visible update here comes from OnTemporaryItemChanged, not from this handler.
            shopArrowsGUIRefs.shopItemsContainer.shopItems.SelectAndORTemporarySelectNextItem();
        }

        [EditorButton]
        public void LeftArrowClickActions()
        {
            shopArrowsGUIRefs.shopItemsContainer.shopItems.SelectAndORTemporarySelectPreviousItem();
        }
    }
}
