/*
 * Drives the shop screen's header and its not-enough-coins message, and can spawn one item widget
 * per enabled shop item. The header shows the selected item's name, an achievement description, a
 * select button or a selected label. HideAllHeaderElements and the methods that toggle the select
 * button or selected label do nothing when headerButtonsEnabled is false, but the label's own show
 * and hide methods are not gated. Item widgets call back here for header changes and the coins
 * message, and the header select button commits the temporary selection to ShopItems.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.DalteNo.boxHit.vfx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.shop
{
    public class ShopGUIManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake without a check, so with several managers the last one to wake is the
        /// one other code reaches.
        /// </summary>
        public static ShopGUIManager instance;

        public Text noEnoughCoinsLabel;

        public ShopItemsContainer shopItemsContainer;
        
        public bool showTopNotificationOnSelectingItem;

        public GameObject selectButton_InHeader;
        public GameObject selectedLabel_InHeader;

        /// <summary>
        /// Created to revert V1.35 changes, disabled means all the methods to show & hide header buttons will do nothing
        /// </summary>
        [Header("Header Buttons Enabled"),Tooltip("Created to revert V1.35 changes, disabled means all the methods to show & hide header buttons will do nothing")]
        public bool headerButtonsEnabled = true;

        [Header("Auto name in header")]
        public bool autoDisplayItemNameInHeader = true;

        [Header("Achievement in header")]
        public bool showAchievementDescriptionInHeader=false;
        public Text headerLabel;

        [Header("generate items button")]
        public Transform itemsParent;
        public GameObject itemGUIPrefab;

        public bool closeShopOnItemSelect = true;

        void Awake()
        {
            instance = this;
            noEnoughCoinsLabel.gameObject.SetActive(false);
            // With headerButtonsEnabled false this does nothing, and the header stays as laid out
            // in the scene.
            HideAllHeaderElements();
        }

        void OnEnable()
        {
            // Order matters: UpdateHeaderLabel shows the name label, then, when header buttons are
            // on, HideAllHeaderElements hides it again and only the selected label stays visible.
            UpdateHeaderLabel();
            if (headerButtonsEnabled)
            {
                HideAllHeaderElements();
                ShowHeaderSelectedLabel();
            }
            ShopItems.SelectedItemChanged += OnSelectedItemChanged;
            if(OneMethodGUILoadingCanvas.instance!=null)
            {
                OneMethodGUILoadingCanvas.instance.HideGUI();
            }
        }

        void OnDisable()
        {
            ShopItems.SelectedItemChanged -= OnSelectedItemChanged;
        }

        void OnSelectedItemChanged()
        {
            UpdateHeaderLabel();
        }

        void UpdateHeaderLabel()
        {
            HideAllHeaderElements();
            ShowHeaderLabel();
            // ShowHeaderLabel is not gated, so the label appears even with header buttons
            // disabled; without autoDisplayItemNameInHeader it keeps whatever text it already had.
            if (autoDisplayItemNameInHeader)
            {
                headerLabel.text = shopItemsContainer.shopItems.GetSelectedItem().DisplayName;
            }
        }

        public void ShowHeaderLabel()
        {
            headerLabel.gameObject.SetActive(true);
        }

        public void HideHaderLabel()
        {
            headerLabel.gameObject.SetActive(false);
        }

        public void HideAllHeaderElements()
        {
            if (headerButtonsEnabled == false)
            {
                return;
            }

            headerLabel.gameObject.SetActive(false);
            selectButton_InHeader.SetActive(false);
            selectedLabel_InHeader.SetActive(false);
        }

        public void ShowHeaderSelectButton_HideAllOthers()
        {
            if (headerButtonsEnabled == false)
            {
                return;
            }

            HideAllHeaderElements();
            ShowHeaderSelectButton();
        }

        public void ShowHeaderSelectButton()
        {
            if (headerButtonsEnabled == false)
            {
                return;
            }
            selectButton_InHeader.SetActive(true);
        }

        public void ShowHeaderSelectedLabel()
        {
            if (headerButtonsEnabled == false)
            {
                return;
            }
            selectedLabel_InHeader.SetActive(true);
        }

        public void HideHeaderSelectButton()
        {
            if (headerButtonsEnabled == false)
            {
                return;
            }
            selectButton_InHeader.SetActive(false);
        }

        public void HeaderSelectButtonClickActions()
        {
            ShopSingleItem shopItem = shopItemsContainer.shopItems.GetTemporarySelectedItem();
            if (shopItem == null)
            {
                Debug.LogError("No temporary item is selected, select button should not be shown if no temporary selected item is shown, will return");
                return;
            }
            
            // The browsed item becomes the committed selection, and the header then switches to
            // the selected label.
            shopItemsContainer.shopItems.SelectItem(shopItem);
            HideAllHeaderElements();
            ShowHeaderSelectedLabel();

            if (closeShopOnItemSelect)
            {
                // Relies on OMGUI_ShopItems.instance, which is set only when that component's
                // isSimpleSingleton is true.
                OMGUI_ShopItems.instance.HideGUI();
            }
        }
        public void DisplayAchievementDescriptionInHeader(string _description)
        {
            HideAllHeaderElements();
            ShowHeaderLabel();
            headerLabel.text = _description;
        }

        /// <summary>
        /// Handle to the running hide timer, kept so that a repeat call can stop it.
        /// </summary>
        Coroutine disableNoEnoughCoinsLabelCoroutine;
        public void ShowNoEnoughCoinsLabel(float _duration = 2f)
        {
            noEnoughCoinsLabel.gameObject.SetActive(true);
            // Restarting keeps the message up for the full duration after the latest call: with
            // the default 2 seconds, calls at 0 s and 1 s hide it at 3 s.
            if (disableNoEnoughCoinsLabelCoroutine != null)
            {
                StopCoroutine(disableNoEnoughCoinsLabelCoroutine);
            }
            disableNoEnoughCoinsLabelCoroutine = StartCoroutine(DisableNoEnoughCoinsLabel(_duration));
        }

        IEnumerator DisableNoEnoughCoinsLabel(float _duration)
        {
            yield return new WaitForSeconds(_duration);
            noEnoughCoinsLabel.gameObject.SetActive(false);
        }


        [EditorButton]
        public void EditorGenerateAllEnabledShopItems()
        {
            ShopItems shopItems = shopItemsContainer.shopItems;

            // A widget's index is the item's position in shopItemsList, not its rank among enabled
            // items: with only entries 0 and 2 enabled, the widgets get 0 and 2.
            for(int i = 0 ; i < shopItems.shopItemsList.Count ; i ++)
            {
                ShopSingleItem shopSingleItem = shopItems.shopItemsList[i];
                if(shopSingleItem.enabledMine== false)
                {
                    continue;
                }

                // Each run adds new widgets alongside any already under itemsParent, at the
                // prefab's world position and rotation.
                GameObject itemGui = Instantiate(itemGUIPrefab,itemGUIPrefab.transform.position,itemGUIPrefab.transform.rotation,itemsParent);
                ShopGUISingleItem shopGuiSingleItem = itemGui.GetComponent<ShopGUISingleItem>();
                // The widget reads its item by this index and sends header and coins-message calls
                // to this manager.
                shopGuiSingleItem.index = i;
                shopGuiSingleItem.shopGUIManager = this;
            }
        }
    }
}
