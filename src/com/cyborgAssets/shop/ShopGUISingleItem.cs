/*
 * Presents one shop entry, chosen by index in a ShopItems list, as a widget with price, name, icon
 * and one of three states: selected, unlocked (can select) or locked (can buy). It redraws on
 * enable, at Start, and whenever ShopItems raises SelectedItemChanged or
 * TemporarySelectedItemChanged. Click handlers buy, select or temporarily select the entry through
 * ShopItems. They update the header, the coins message or the achievement description through
 * ShopGUIManager.
 */
using System;
using Assets.com.cyborgAssets.gui.oneMethod;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.shop
{

    public class ShopGUISingleItem : MonoBehaviour
    {
        /// <summary>
        /// Must be set before the widget is enabled; the manager's generator assigns index and
        /// shopGUIManager but not this list.
        /// </summary>
        public ShopItems shopItems;

        public int index;

        public Text priceLabel;
        public Text nameLabel;

        public GameObject temporarySelectedGameObject;

        public GameObject buyButton;
        public GameObject selectButton;
        public GameObject selectedButton;
        public OneMethodGUIButtonNotification buttonNotification;

        public Image circleBackground;
        public Image itemImage;

        [Header("Auto")]
        public ShopGUIManager shopGUIManager;

        public bool autoLoadItem = true;

        public Color backgroundSelectedColor = Color.cyan;
        public Color backgroundUnlockedColor = Color.cyan;
        public Color backgroundLockedColor = Color.grey;

        public bool autoLoadShopIcon = true;
        /// <summary>
        /// Save key built from the item's unique save id: id "hat" gives
        /// "ItemUnlockedNotification_hat".
        /// </summary>
        public static string GetShopSingleItemNotificationButtonID(string _itemUniqueSaveID)
        {
            return "ItemUnlockedNotification_" + _itemUniqueSaveID;
        }

        void OnEnable()
        {
            ShopItems.SelectedItemChanged += OnSelectedItemChanged;
            ShopItems.TemporarySelectedItemChanged += OnTemporarySelectedItemChanged;
            // Redrawing here as well as in Start covers re-enabling, because Start does not run
            // again.
            if (autoLoadItem)
            {
                UpdateGUI();
            }
        }

        void OnDisable()
        {
            ShopItems.SelectedItemChanged -= OnSelectedItemChanged;
            ShopItems.TemporarySelectedItemChanged -= OnTemporarySelectedItemChanged;
        }

        void OnSelectedItemChanged()
        {
            UpdateGUI();
        }

        void OnTemporarySelectedItemChanged()
        {
            UpdateGUI();
        }

        void Start()
        {
            if (autoLoadShopIcon)
            {
                // The sprite is set only here; later redraws change the tint but never the sprite.
                itemImage.sprite = GetTargetItem().shopIcon;
            }
            if (autoLoadItem)
            {
                UpdateGUI();
            }
        }

        /// <summary>
        /// Unlike GetTargetItem, this has no range check, so UpdateGUI relies on index being inside
        /// shopItemsList.
        /// </summary>
        ShopSingleItem GetShopItem()
        {
            return shopItems.shopItemsList[index];
        }

        [EditorButton]
        public void UpdateGUI()
        {
            ShopSingleItem myItem = GetShopItem();

            priceLabel.text = myItem.price.ToString();
            nameLabel.text = myItem.DisplayName;

            // The notification id is rebuilt on each redraw, so the badge follows whichever item
            // sits at this index.
            if(shopItems.showUnlockedItemRedNotification)
            {
                buttonNotification.uniqueSaveID = GetShopSingleItemNotificationButtonID(myItem.uniqueSaveID);
                buttonNotification.UpdateNotificationState();
            }
            //temporary selected game object
            if (shopItems.GetTemporarySelectedItem() == myItem)
            {
                temporarySelectedGameObject.SetActive(true);
            }
            else
            {
                temporarySelectedGameObject.SetActive(false);
            }

            //selected button and ui effect
            if (myItem == shopItems.GetSelectedItem())
            {
                // Selected is tested before unlocked, so the equipped item shows the selected
                // state even though it is also unlocked. Together the three branches cover every
                // case, so exactly one state method runs.
                SelectedGUIEffects();
            }
            else if (myItem.savedData.isUnlocked)
            {
                UnlockedGUIEffects();
            }
            else if (!myItem.savedData.isUnlocked)
            {
                BuyGUIEffects();
            }
        }

        [EditorButton]
        void SelectedGUIEffects()
        {
            selectedButton.SetActive(true);
            selectButton.SetActive(false);
            buyButton.SetActive(false);
            itemImage.color = Color.white;
            circleBackground.color = backgroundSelectedColor;
        }

        [EditorButton]
        void UnlockedGUIEffects()
        {
            selectedButton.SetActive(false);
            selectButton.SetActive(true);
            buyButton.SetActive(false);
            itemImage.color = Color.white;
            circleBackground.color = backgroundUnlockedColor;
        }

        [EditorButton]
        void BuyGUIEffects()
        {
            selectedButton.SetActive(false);
            selectButton.SetActive(false);
            buyButton.SetActive(true);
            // Locked items get a grey tint over the icon; the other two states reset it to white.
            itemImage.color = Color.grey;
            circleBackground.color = backgroundLockedColor;
        }
        
        [EditorButton]
        public void TryBuyItem()
        {
            ShopSingleItem shopItem = GetTargetItem();
            
            // Success redraws only this widget; any false result from TryBuyItem is shown as the
            // not-enough-coins message.
            bool buySucceed = shopItems.TryBuyItem(shopItem);
            if (buySucceed)
            {
                UpdateGUI();

            }
            else
            {
                shopGUIManager.ShowNoEnoughCoinsLabel();
            }
        }

        public void ShowAchievementDescriptionModal()
        {
            ShopSingleItem shopItem = GetTargetItem();
            string description = ShopItemsLocalization.GetAchievementDescription(shopItems, shopItem);

            // With the header option on, the description replaces the header text; otherwise it
            // opens in a modal with the item's name and icon.
            if (shopGUIManager.showAchievementDescriptionInHeader)
            {
                shopGUIManager.DisplayAchievementDescriptionInHeader(description);
            }
            else
            {
                OneMethodGUIModalOK.instance.ShowGUI(10000000f, 0f, false, shopItem.DisplayName, shopItem.shopIcon, description, null);
            }
        }

        void TemporarySelectThisItem()
        {
            ShopSingleItem shopItem = GetTargetItem();
            shopItems.SetTemporarySelectedItem(shopItem);
        }

        ShopSingleItem GetTargetItem()
        {
            // Only the upper bound is checked; an index past the end logs the object's name and
            // returns null.
            if (index >= shopItems.shopItemsList.Count)
            {
                Debug.LogError("shop gui index is larger than shop items list count, game object name = " + gameObject.name);
                return null;
            }

            return shopItems.shopItemsList[index];
        }

        [EditorButton]
        public void SelectItem()
        {
            ShopSingleItem shopItem = GetTargetItem();
            // The temporary selection is moved too, so after selecting, the browsed item and the
            // committed item are the same.
            shopItems.SetTemporarySelectedItem(shopItem);
            shopItems.SelectItem(shopItem);

            // Selecting counts as having seen the item, so its unlock badge is saved as hidden.
            buttonNotification.SaveHideNotification();

            if (shopGUIManager.closeShopOnItemSelect)
            {
                // The top notification appears only when the shop actually closes on select.
                shopItems.HideShopScene();
                if (shopGUIManager.showTopNotificationOnSelectingItem)
                {
                    OneMethodGUITopNotification.instance.ShowNotification(2f, shopItem.shopIcon, shopItem.GetSelectedString());
                }
            }
        }

        [EditorButton]
        public void UnlockedItemClickActions()
        {
            buttonNotification.SaveHideNotification();
            // With header buttons on, clicking an unlocked item only previews it and waits for the
            // header select button; with them off, that call does nothing and the click selects at
            // once.
            shopGUIManager.ShowHeaderSelectButton_HideAllOthers();
            if (shopGUIManager.headerButtonsEnabled)
            {
                TemporarySelectThisItem();
            }
            else
            {
                SelectItem();
            }

        }

        [EditorButton]
        public void LockedItemClickActions()
        {
            // Locked items show their unlock requirement and are previewed, but they are not
            // selected.
            shopGUIManager.HideAllHeaderElements();

            ShowAchievementDescriptionModal();
            TemporarySelectThisItem();
        }

        [EditorButton]
        public void SelectedItemClickActions()
        {
            TemporarySelectThisItem();
            shopGUIManager.HideAllHeaderElements();
            shopGUIManager.ShowHeaderSelectedLabel();
        }
    }
}
