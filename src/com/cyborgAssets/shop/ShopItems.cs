/*
 * A ScriptableObject shop that keeps the item list and the achievement types, saves coins, each
 * item's unlock and select flags and each achievement's points through SaveGame, and lets UI code
 * browse, buy and select items. When autoLoad is on, OnEnable calls LoadAllData. LoadAllData reads
 * the saved state, forces startUnlocked items to unlocked, then builds two lookups: achievement id
 * to type, and achievement id to that type's still-locked items sorted by the points they need.
 * Adding or setting achievement points goes through those lookups and unlocks the lowest-threshold
 * locked item once its threshold is met. Methods named NoSave change only memory, so SaveAllData
 * must follow for the change to persist. Static events tell listeners about selection changes and
 * unlocks, and a separate temporary selection lets a UI preview an item without committing it.
 */
using BayatGames.SaveGameFree;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.cyborgSettings;


namespace Assets.com.cyborgAssets.shop
{
    public class ShopItems : ScriptableObject
    {
        //========================================================PUBLIC Vars============
        [TextArea]
        public string help = "ensure first letter of names & ids is uppercase, since google docs or I2Localize make it upper case leading to mismatched IDs";
        /// <summary>
        /// Gates the debug logging in loading, achievement lookup and locked-list building; nothing
        /// else depends on it.
        /// </summary>
        public bool enableLog=false;
        /// <summary>
        /// Read by ShowShopButtonNotification and HideShopButtonNotification. SaveAllData and the
        /// reset method use the private _shopButtonNotificaitonID instead, which is not serialized
        /// and so always keeps its default.
        /// </summary>
        public string shopButtonNotificationID = "ShopButtonNotification";
        /// <summary>
        /// Name of the scene that ShowShopScene loads additively and HideShopScene unloads.
        /// </summary>
        public string shopSceneName = "shop creation scene";
        /// <summary>
        /// Not serialized, so it starts false each session; LoadAllData sets it, and OnEnable's
        /// first-time-only load checks it.
        /// </summary>
        [NonSerialized] public bool isDataLoaded=false;
        public bool autoLoad = true;
        /// <summary>
        /// Inspector value used only when no "shopCoinsCount" key exists in the save; otherwise
        /// LoadAllData replaces it.
        /// </summary>
        [SerializeField] int _coins = 0;
        [Tooltip("if no selected item is found when calling GetSelectedItem(), then it unlocks & sets the first item as selected ")]
        public bool ensureAnItemIsSelected=true;
        public bool vibrateOnUnlockItem = true;
        public bool showUnlockedItemRedNotification = true;
        public bool autoShowAchievementTopNotification = true;
        //================Lists
        public List<ShopSingleItem> shopItemsList;
        /// <summary>
        /// Each uniqueSaveID here must be distinct: InitDictOfAchievementTypesToLockedItems adds
        /// them with Dictionary.Add, which throws on a duplicate key.
        /// </summary>
        public List<AchievementType> achievementTypesList;

        //==========Constants

        public const string RISKY_SHOT_SINGLE_GAME = "RISKY_SHOT_SINGLE_GAME";
        public const string RISKY_SHOT_TOTAL = "RISKY_SHOT_TOTAL";
        public const string RISKY_SHOT_CONSECUTIVE = "RISKY_SHOT_CONSECUTIVE";
        public const string POINTS_SINGLE_GAME = "POINTS_SINGLE_GAME";
        public const string POINTS_TOTAL = "POINTS_TOTAL";
        public const string CONSECUTIVE_DAYS_SHOP_ID = "CONSECUTIVE_DAYS_SHOP_ID";
        public const string SECOND_CHANCE_ACHIEVEMENT_ID = "SECOND_CHANCE_ACHIEVEMENT_ID";
        //=================================

        public static event Action SelectedItemChanged;
        /// <summary>
        /// The null check skips raising the event when nothing has subscribed, since invoking a
        /// null delegate would throw.
        /// </summary>
        public static void LaunchSelectedItemChanged()
        {
            if (SelectedItemChanged != null)
            {
                SelectedItemChanged();
            }
        }
        

        /// <summary>
        /// Raised by UnlockItemNoSave for every unlock, whether bought, granted by achievement or
        /// forced by a test button; ShopItemsSFXSingleton plays a sound on it.
        /// </summary>
        public static event Action<ShopSingleItem> UnlockedNewItem;
        public static void LaunchUnlockedNewItem(ShopSingleItem _shopSingleItem)
        {
            if (UnlockedNewItem != null)
            {
                UnlockedNewItem(_shopSingleItem);
            }
        }
        
        //========================================================PRIVATE Vars============

        Dictionary<string, List<ShopSingleItem>> achievementToLockedShopItemsDictionary;
        /// <summary>
        /// Both dictionaries stay null until LoadAllData runs
        /// InitDictOfAchievementTypesToLockedItems, so achievement lookups need a load first.
        /// </summary>
        Dictionary<string, AchievementType> idToAchievementTypeDictionary;
        string _shopButtonNotificaitonID = "ShopButtonNotification";
        //============================================================================

        public int Coins
        {
            get
            {
                return _coins;
            }

            // The setter does not save; a new value persists only when SaveAllData runs.
            set
            {
                _coins = value;
            }
        }

        //===========================Methods

        [EditorButtonAttributeScriptableObject]
        public void ShowShopScene()
        {
            // Shows the loading canvas and clears the shop-button badge before the additive load,
            // so the current scene stays loaded under the shop.
            OneMethodGUILoadingCanvas.instance.ShowGUI();
            HideShopButtonNotification();
            SceneManager.LoadSceneAsync(shopSceneName, LoadSceneMode.Additive);
        }

        [EditorButtonAttributeScriptableObject]
        public void HideShopScene()
        {
            // GetSceneByName gives an invalid scene when the shop is not loaded, so nothing is
            // unloaded in that case.
            if (SceneManager.GetSceneByName(shopSceneName).IsValid())
            {
                SceneManager.UnloadSceneAsync(shopSceneName);
            }
        }

        public void ShowShopButtonNotification(string sourceItemID)
        {
            // The stored notification carries the item ID that caused it, saved under
            // shopButtonNotificationID.
            var data = new OMGUINotificationData();
            data.showNotification=true;
            data.sourceItemID = sourceItemID;
            OneMethodGUIButtonNotification.SaveShowNotificationStatic(shopButtonNotificationID, data);
        }

        public void HideShopButtonNotification()
        {
            OneMethodGUIButtonNotification.SaveHideNotificationStatic(shopButtonNotificationID);
        }
        //-------------------------------
        #region UnlockedNewItemModal

        ShopSingleItem newUnlockedShopItem;
        /// <summary>
        /// Set by UnlockItemNoSave and cleared by TryShowNewItemUnlockedModal. Only the last
        /// unlocked item is kept, so several unlocks before a check produce one modal, for the
        /// latest item.
        /// </summary>
        bool showNewItemUnlockedModal = false;

        void ShowNewItemUnlockedModal()
        {
            var shopItem = newUnlockedShopItem;
            var message = ShopItemsLocalization.GetShopGUIUnlockedLocalized();
            var displayName = shopItem.DisplayName;

            var imageSprite = shopItem.shopIcon;
            OneMethodGUIModalOK.instance.ShowGUI(10000,0,false, message, imageSprite,displayName, null);
        }

        public bool TryShowNewItemUnlockedModal()
        {
            if (showNewItemUnlockedModal)
            {
                // The flag is cleared before showing, so each pending unlock shows at most once
                // however often this is called.
                showNewItemUnlockedModal = false;
                ShowNewItemUnlockedModal();
                return true;
            }
            return false;
        }
        #endregion 

        //-------------------------------------------------
        //============================================================================
        public void OnEnable()
        {
            Debug.Log("shop OnEnable() ");
            // Passes true so that a later enable does not reload over changes made in memory once
            // data is loaded.
            if (autoLoad)
            {
                LoadAllData(true);
            }
        }

        /// <summary>
        /// Builds the id-to-type map, then, for each type, collects the enabled items that belong
        /// to it, are not startUnlocked and are not unlocked in savedData, sorted ascending by
        /// achievementPointsToUnlock. It reads savedData, so it must run after the items are
        /// loaded, which is why LoadAllData calls it last. Example: locked items of one type
        /// needing 300, 100 and 200 give the list [100, 200, 300], and 100 is the next to unlock.
        /// An item whose achievement ID matches no type ends up in no list.
        /// </summary>
        void InitDictOfAchievementTypesToLockedItems()
        {
           idToAchievementTypeDictionary = new Dictionary<string, AchievementType>();
           for (int i = 0; i < achievementTypesList.Count; i++)
           {
               idToAchievementTypeDictionary.Add(achievementTypesList[i].uniqueSaveID, achievementTypesList[i]);
           }
           achievementToLockedShopItemsDictionary = new Dictionary<string, List<ShopSingleItem>>();
           for (int i = 0; i < achievementTypesList.Count; i++)
            {
                AchievementType achievementType = achievementTypesList[i];
                List<ShopSingleItem> lockedShopItemsOfAchievementType = new List<ShopSingleItem>();
                for (int j = 0; j < shopItemsList.Count; j++)
                {
                    ShopSingleItem shopSingleItem = shopItemsList[j];
                    // Disabled items never enter a locked list, so no amount of achievement points
                    // unlocks them.
                    if (!shopSingleItem.enabledMine)
                    {
                        continue;
                    }
                    // The ID comparison is an exact, case-sensitive string match, which is why the
                    // help text asks for matching capitalisation.
                    if (shopSingleItem.isAchievementType && !shopSingleItem.startUnlocked && !shopSingleItem.savedData.isUnlocked && shopSingleItem.achievemntTypeUniqueSaveID == achievementType.uniqueSaveID)
                    {
                        lockedShopItemsOfAchievementType.Add(shopSingleItem);
                    }
                }
                // Ascending order matters because CheckToUnlockAchievementItem only ever tests
                // index 0.
                lockedShopItemsOfAchievementType.Sort(SortByAchievementPoints);
                if (enableLog)
                {
                    Debug.Log("-------------- new list -------------------");
                    Debug.Log("achievement id = " + achievementType.uniqueSaveID);
                    for (int j = 0; j < lockedShopItemsOfAchievementType.Count; j++)
                    {
                        Debug.Log(lockedShopItemsOfAchievementType[j].achievementPointsToUnlock.ToString());
                    }
                }
                achievementToLockedShopItemsDictionary.Add(achievementType.uniqueSaveID, lockedShopItemsOfAchievementType);
            }
        }

        /// <summary>
        /// Returns the first item whose saved isSelected is true. Failing that, it returns the last
        /// startSelected item in the list, without setting its isSelected. If there is neither and
        /// ensureAnItemIsSelected is on, it marks the first item unlocked and selected in memory
        /// only. Returns null when the list is empty or the flag is off. The error is logged even
        /// when the first item is then selected.
        /// </summary>
        [EditorButtonAttributeScriptableObject]
        public ShopSingleItem GetSelectedItem()
        {
            ShopSingleItem foundItem = null;
            ShopSingleItem itemThatShouldStartSelected = null;
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                ShopSingleItem shopSingleItem = shopItemsList[i];
                if (shopSingleItem.startSelected)
                {
                    itemThatShouldStartSelected = shopSingleItem;
                }
                if (shopSingleItem.savedData.isSelected == true)
                {
                    foundItem = shopSingleItem;
                    break;
                }
            }
            if(foundItem==null){
                if (itemThatShouldStartSelected == null)
                {
                    Debug.LogError("no selected item found in shop items list, will select  first item =" + ensureAnItemIsSelected);
                    if (ensureAnItemIsSelected)
                    {
                        if (shopItemsList.Count > 0)
                        {
                            shopItemsList[0].savedData.isUnlocked = true;
                            shopItemsList[0].savedData.isSelected = true;
                            foundItem = shopItemsList[0];
                        }
                    }
                }
                else
                {
                    // This item is returned but not flagged, so it stays selected only by default
                    // until SelectItem flags some item.
                    foundItem = itemThatShouldStartSelected;
                }
            }
            return foundItem;
        }

        public int GetSelectedItemIndex()
        {
            // GetItemIndex reads item.uniqueSaveID, so a null result from GetSelectedItem throws
            // there.
            var shopItem = GetSelectedItem();
            return GetItemIndex(shopItem);
        }

        /// <summary>
        /// Matches on uniqueSaveID rather than on the reference. There is no break, so with
        /// duplicate IDs the last match wins. No match returns 0 with an error log, so a caller
        /// cannot tell a missing item from the first one. Example: with IDs [A, B, C], item B gives
        /// 1 and item D gives 0.
        /// </summary>
        public int GetItemIndex(ShopSingleItem item)
        {
            int foundItemIndex = -1;
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                if (item.uniqueSaveID == shopItemsList[i].uniqueSaveID)
                {
                    foundItemIndex = i;
                }
            }
            if(foundItemIndex == -1)
            {
                foundItemIndex = 0;
                Debug.LogError("Selected item didn't match any item in the list, will return 0 as the selected item index");
            }
            return foundItemIndex;
        }

        /// <summary>
        /// Clears the old selection, flags the given item, saves everything and raises
        /// SelectedItemChanged. It returns whatever GetSelectedItem reported before, which may be
        /// an unflagged startSelected item or the first item that GetSelectedItem has just forced.
        /// Unlock state is not checked here.
        /// </summary>
        public ShopSingleItem SelectItem(ShopSingleItem _shopSingleItem)
        {
            ShopSingleItem previouslySelected = GetSelectedItem();
            if (previouslySelected != null)
            {
                previouslySelected.savedData.isSelected = false;
            }
            // Clearing every item, not just the previous one, leaves exactly one flag set even if
            // the save held several.
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                shopItemsList[i].savedData.isSelected = false;
            }
            _shopSingleItem.savedData.isSelected = true;
            SaveAllData();
            LaunchSelectedItemChanged();
            return previouslySelected;
        }

        /// <summary>
        /// Needs at least two items in the list.
        /// </summary>
        [EditorButtonAttributeScriptableObject]
        public void TestSetSelectedItem()
        {
            SelectItem(shopItemsList[1]);
        }

        public bool TryBuyItem(ShopSingleItem _shopSingleItem)
        {
            // Equal coins are enough. Example: Coins 150 and price 100 unlock the item, leave
            // Coins at 50, save and return true; Coins 80 returns false and changes nothing. The
            // unlock side effects (modal flag, event, badge, vibration) run before the deduction.
            if (Coins >= _shopSingleItem.price)
            {
                UnlockItemNoSave(_shopSingleItem);
                Coins -= _shopSingleItem.price;
                SaveAllData();
                return true;
            }
            return false;
        }


        /// <summary>
        /// Linear search that returns the first item with the ID, or null with an error log.
        /// </summary>
        public ShopSingleItem GetItem(string _itemSaveID)
        {
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                ShopSingleItem shopSingleItem = shopItemsList[i];
                if(shopSingleItem.uniqueSaveID == _itemSaveID)
                {
                    return shopSingleItem;
                }
            }
            Debug.LogError("Item ID NOT FIND IN SHOP ITEMS LIST");
            return null;
        }

        /// <summary>
        /// Coins go under "shopCoinsCount". Items and achievement types are each saved under their
        /// own uniqueSaveID in one shared key space, so an item and a type with the same ID
        /// overwrite each other's save.
        /// </summary>
        [EditorButtonAttributeScriptableObject]
        public void SaveAllData()
        {
            SaveGame.Save<int>("shopCoinsCount", Coins);

            // Set by CheckToUnlockAchievementItem after an achievement unlock; the shop-button
            // badge is written here, at save time, and the flag is cleared so it is written only
            // once.
            if (_delayedSaveShowButtonNotification == true)
            {
                _delayedSaveShowButtonNotification = false;
                OneMethodGUIButtonNotification.SaveShowNotificationStatic(_shopButtonNotificaitonID);
            }
            for (int i = 0; i < shopItemsList.Count; i+=1)
            {
                ShopSingleItem shopItem = shopItemsList[i];
                SaveGame.Save<ShopSingleItemSavedData>(shopItem.uniqueSaveID, shopItem.savedData);
            }
            for (int i = 0; i < achievementTypesList.Count; i++)
            {
                var achievement = achievementTypesList[i];
                SaveGame.Save<AchievementTypeSavedData>(achievement.uniqueSaveID, achievement.savedData);
            }
        }
        //===============
        public void LoadAllData(bool _onlyLoadFirstTime=false)
        {
            // With the default false it always reloads, replacing any unsaved in-memory state with
            // the saved state.
            if(isDataLoaded && _onlyLoadFirstTime)
            {
                return;
            }

            // Without a saved key, the serialized _coins value stays as the starting amount.
            if (SaveGame.Exists("shopCoinsCount"))
            {
                _coins = SaveGame.Load<int>("shopCoinsCount", _coins);
            }
            isDataLoaded = true;
            //===========================
            if (enableLog)
            {
                Debug.Log("Loading achievement items =======================++++*********************************");
            }
            for (int i = 0; i < shopItemsList.Count; i+=1)
            {
                ShopSingleItem shopItem = shopItemsList[i];
                if (enableLog)
                {
                    Debug.LogFormat("temp item = {0}", shopItem.ToString());
                }
                if (enableLog)
                {
                    Debug.LogFormat("temp item save data= {0}", shopItem.savedData);
                }
                // A missing key gives a fresh default (not unlocked, not selected), replacing any
                // savedData set in the inspector.
                if (SaveGame.Exists(shopItem.uniqueSaveID))
                {
                    if (enableLog)
                    {
                        Debug.LogFormat("save data exists, loading it ...= ");
                    }
                    shopItem.savedData = SaveGame.Load<ShopSingleItemSavedData>(shopItem.uniqueSaveID);
                    // A null load result is replaced, so savedData is never null once this loop
                    // finishes.
                    if (shopItem.savedData == null)
                    {
                                shopItem.savedData = new ShopSingleItemSavedData();
                    }
                    if (enableLog)
                    {
                        Debug.LogFormat("loaded data = {0}", shopItem.savedData);
                    }
                }
                else
                {
                    if (enableLog)
                    {
                        Debug.LogFormat("save data DOES NOT EXIST, creating it ...= ");
                    }
                    shopItem.savedData = new ShopSingleItemSavedData();
                    if (enableLog)
                    {
                        Debug.LogFormat("created  data = {0}", shopItem.savedData);
                    }
                }
                // Applied on every load, so a startUnlocked item comes back unlocked even if it
                // was saved as locked; this change is not saved here.
                if(shopItem.startUnlocked){
                    shopItem.savedData.isUnlocked = true;
                }
            }
            //========================================
            if (enableLog)
            {
                Debug.Log("Loading achievement types =======================++++*********************************");
            }
            for (int i = 0; i < achievementTypesList.Count; i+=1)
            {
                AchievementType shopAchievement = achievementTypesList[i];
                if (enableLog)
                {
                    Debug.LogFormat("temp item = {0}", shopAchievement.ToString());
                    Debug.LogFormat("temp item  id = {0}", shopAchievement.uniqueSaveID);
                    Debug.LogFormat("temp item save data= {0}", shopAchievement.savedData);
                }
                if (SaveGame.Exists(shopAchievement.uniqueSaveID))
                {
                    if (enableLog)
                    {
                        Debug.LogFormat("save data exists, loading it ...= ");
                    }
                    shopAchievement.savedData = SaveGame.Load<AchievementTypeSavedData>(shopAchievement.uniqueSaveID);
                    if (shopAchievement.savedData == null)
                    {
                        shopAchievement.savedData = new AchievementTypeSavedData();
                    }
                    if (enableLog)
                    {
                        Debug.LogFormat("loaded data = {0}", shopAchievement.savedData);
                    }
                }
                else
                {
                    if (enableLog)
                    {
                        Debug.LogFormat("save data DOES NOT EXIST, creating it ...= ");
                    }
                    shopAchievement.savedData = new AchievementTypeSavedData();
                    if (enableLog)
                    {
                        Debug.LogFormat("created  data = {0}", shopAchievement.savedData);
                    }
                }
            }
            // The locked lists depend on the isUnlocked values just loaded, so they are built only
            // now; the event then lets listeners refresh from the loaded selection.
            InitDictOfAchievementTypesToLockedItems();
            LaunchSelectedItemChanged();
            if (enableLog)
            {
                Debug.Log("finishes loading =======================++++*********************************");
            }
        }

        /// <summary>
        /// Marks the item unlocked, queues it for the unlocked modal, raises UnlockedNewItem, shows
        /// the shop-button badge and may vibrate. It does not save and does not touch the locked
        /// lists; only CheckToUnlockAchievementItem removes entries, and the lists are otherwise
        /// rebuilt from isUnlocked on the next InitDictOfAchievementTypesToLockedItems.
        /// </summary>
        public void UnlockItemNoSave(ShopSingleItem _shopSingleItem)
        {
            _shopSingleItem.savedData.isUnlocked = true;
            newUnlockedShopItem = _shopSingleItem;
            showNewItemUnlockedModal = true;
            LaunchUnlockedNewItem(_shopSingleItem);
            ShowShopButtonNotification(_shopSingleItem.uniqueSaveID);
            // Vibrates only when both this asset's flag and the global vibration setting are on.
            if (vibrateOnUnlockItem && CyborgSettings.isVibrationOn)
            {
                Handheld.Vibrate();
            }
        }

        //===================================  Achievements  ========================

        public AchievementType GetAchievementTypeByID(string _achievementID)
        {
            if (enableLog)
            {
                Debug.Log("==============================================");
                Debug.Log("const achievement id ==RISKY_SHOT_SINGLE_GAME===========");
                Debug.Log("const achievement id ==RISKY_SHOT_TOTAL===========");
                Debug.Log("receieved id ==" + _achievementID + "===========");
                Debug.Log("dictionary =");
                foreach (KeyValuePair<string, AchievementType> kvp in idToAchievementTypeDictionary)
                {
                    Debug.LogFormat("Key =={0}==, Value =={1}==", kvp.Key,kvp.Value.uniqueSaveID ); 
                }
            }
            AchievementType foundAchievement;
            // TryGetValue leaves foundAchievement null for an unknown ID, so the method returns
            // null instead of throwing; the dictionary itself must already be built.
            var isFound = idToAchievementTypeDictionary.TryGetValue(_achievementID, out foundAchievement);
            if (enableLog)
            {
                if (isFound == true)
                {
                    Debug.Log("successfully returned value from dictionary " + foundAchievement);
                }
                else
                {
                    Debug.Log("couldn't get value from dictionary");
                }
                Debug.Log("==============================================");
            }
            return foundAchievement;
        }

        //call this to add points to an achievement type
        public int addPointsToAchievementTypeNoSave(string _achievementID, int _pointsToAdd)
        {
            // Returns the new total, or 0 for an unknown ID, a value that looks like a real total
            // of 0. Example: 90 points plus 20 gives 110; if the head locked item needs 100 it
            // unlocks. At most one item unlocks per call, so with thresholds 100 and 105 only 100
            // unlocks now and 105 waits for the next call.
            AchievementType foundAchievement = GetAchievementTypeByID(_achievementID);
            if (foundAchievement == null)
            {
                Debug.LogError("achievement type " + _achievementID + " not found, make sure it exists in the store");
                return 0;
            }
            foundAchievement.savedData.collectedPoints += _pointsToAdd;
            TryAchievementHighscore(foundAchievement);
            CheckToUnlockAchievementItem(foundAchievement);
            return foundAchievement.savedData.collectedPoints;
        }

        /// <summary>
        /// Unlike adding, this can lower the total. The highscore keeps its maximum, and items
        /// already unlocked stay unlocked.
        /// </summary>
        public void SetPointsOfAchievementTypeNoSave(string _achievementID, int _newPointsValue)
        {
            var achievementType = GetAchievementTypeByID(_achievementID);
            if(achievementType == null)
            {
                Debug.LogError("achievement type not found, make sure it exists in the store");
                return;
            }
            achievementType.savedData.collectedPoints = _newPointsValue;
            TryAchievementHighscore(achievementType);
            CheckToUnlockAchievementItem(achievementType);
        }

        /// <summary>
        /// Keeps the highest collectedPoints ever reached; lowering points never lowers it.
        /// </summary>
        void TryAchievementHighscore(AchievementType achievementType)
        {
            if(achievementType.savedData.collectedPoints > achievementType.savedData.achievementHighscore )
            {
                achievementType.savedData.achievementHighscore = achievementType.savedData.collectedPoints;
            }
        }

        /// <summary>
        /// Pending flag that makes the next SaveAllData write the shop-button badge.
        /// </summary>
        bool _delayedSaveShowButtonNotification = false;

        void CheckToUnlockAchievementItem(AchievementType _achievementType)
        {
            // Every type returned by GetAchievementTypeByID has an entry here, because both
            // dictionaries are filled from achievementTypesList in the same pass.
            List<ShopSingleItem> lockedItems = achievementToLockedShopItemsDictionary[_achievementType.uniqueSaveID];
            if (lockedItems != null)
            {
                if (lockedItems.Count > 0)
                {
                    ShopSingleItem shopSingleItemFoundOnTop = lockedItems[0];
                    // Reaching the threshold exactly is enough.
                    if (_achievementType.savedData.collectedPoints >= shopSingleItemFoundOnTop.achievementPointsToUnlock)
                    {
                        UnlockItemNoSave(shopSingleItemFoundOnTop);
                        if (enableLog)
                        {
                            Debug.Log("unlocked " + shopSingleItemFoundOnTop.uniqueSaveID);
                        }
                        _delayedSaveShowButtonNotification = true;
                        // Also saves a per-item badge, keyed by the ID ShopGUISingleItem derives
                        // from the item's uniqueSaveID.
                        OneMethodGUIButtonNotification.SaveShowNotificationStatic(ShopGUISingleItem.GetShopSingleItemNotificationButtonID(shopSingleItemFoundOnTop.uniqueSaveID));
                        if (autoShowAchievementTopNotification)
                        {
                            // Without a top-notification instance in the scene, the unlock still
                            // happens and only a warning is logged.
                            if (OneMethodGUITopNotification.instance == null)
                            {
                                Debug.LogWarning("no shop top bar notification exists, ensure to add one in the first scene");
                            }
                            else
                            {

                                OneMethodGUITopNotification.instance.ShowNotification(2, shopSingleItemFoundOnTop.shopIcon, ShopItemsLocalization.GetUnlockedItemTopNotification(shopSingleItemFoundOnTop));
                            }
                        }
                        // Removing the head makes the next-higher threshold the one tested on the
                        // next points change.
                        lockedItems.RemoveAt(0);
                    }
                }
            }
        }

        private static int SortByAchievementPoints(ShopSingleItem p1, ShopSingleItem p2)
        {
            // Ascending comparison, so lower point thresholds sort first.
            return p1.achievementPointsToUnlock.CompareTo(p2.achievementPointsToUnlock);
        }


        [EditorButtonAttributeScriptableObject]
        void TestAdd10AchievementPoints()
        {
            // Adds to the type with ID "Points_Achievement"; if no such type exists,
            // addPointsToAchievementTypeNoSave logs an error and returns 0.
            addPointsToAchievementTypeNoSave("Points_Achievement",10);
        }
        public static event Action TemporarySelectedItemChanged;
        /// <summary>
        /// Private and not marked for serialization, so this preview selection is not written by
        /// SaveAllData and lives only in memory.
        /// </summary>
        private ShopSingleItem temporarySelectedItem;

        public ShopSingleItem GetTemporarySelectedItem()
        {
            return temporarySelectedItem;
        }

        public void SetTemporarySelectedItem(ShopSingleItem newTemporarySelectedItem)
        {
            // Accepts null, which makes GetTemporaryOrSelectedItemIndex fall back to the saved
            // selection.
            temporarySelectedItem = newTemporarySelectedItem;

            LaunchTemporarySelectedItemChanged();
        }

       public void LaunchTemporarySelectedItemChanged()
        {
            if (TemporarySelectedItemChanged != null)
            {
                TemporarySelectedItemChanged();
            }
        }

        public int GetTemporaryOrSelectedItemIndex()
        {
            // The preview item wins; the saved selection is used only when there is no preview.
            ShopSingleItem _shopSingleItem = GetTemporarySelectedItem();
            if(_shopSingleItem == null)
            {
                _shopSingleItem = GetSelectedItem();
            }
            return GetItemIndex(_shopSingleItem);
        }

        [EditorButtonAttributeScriptableObject]
        public void TemporarySelectNextItem()
        {
            TemporarySelectNextOrPrevious(true);
        }

        [EditorButtonAttributeScriptableObject]
        public void TemporarySelectPreviousItem()
        {
            TemporarySelectNextOrPrevious(false);
        }

        /// <summary>
        /// Steps from the preview or selected index and wraps at both ends. Example: with 5 items,
        /// next from 4 goes to 5 and then 0, and previous from 0 goes to -1 and then 4. Locked
        /// items are included, and only the preview changes.
        /// </summary>
        void TemporarySelectNextOrPrevious(bool selectNext)
        {
            int itemIndex = GetTemporaryOrSelectedItemIndex();

            if (selectNext)
            {
                itemIndex++;
            }
            else
            {
                itemIndex--;
            }

            if (itemIndex >= shopItemsList.Count)
            {
                itemIndex = 0;
            }
            if(itemIndex < 0)
            {
                itemIndex = shopItemsList.Count - 1;
            }

            ShopSingleItem nextShopItem = shopItemsList[itemIndex];
            SetTemporarySelectedItem(nextShopItem);
        }

        [EditorButtonAttributeScriptableObject]
        public void SelectAndORTemporarySelectNextItem()
        {
            SelectAndORTemporarySelectNext(true);
        }

        [EditorButtonAttributeScriptableObject]
        public void SelectAndORTemporarySelectPreviousItem()
        {
            SelectAndORTemporarySelectNext(false);
        }

        /// <summary>
        /// Steps and wraps like TemporarySelectNextOrPrevious, but also commits and saves the
        /// selection when the reached item is unlocked. The preview is always moved, so a locked
        /// item can still be shown.
        /// </summary>
        void SelectAndORTemporarySelectNext(bool selectNext)
        {
            int itemIndex = GetTemporaryOrSelectedItemIndex();

            if (selectNext)
            {
                itemIndex++;
            }
            else
            {
                itemIndex--;
            }

            if (itemIndex >= shopItemsList.Count)
            {
                itemIndex = 0;
            }
            if (itemIndex < 0)
            {
                itemIndex = shopItemsList.Count - 1;
            }

            ShopSingleItem nextShopItem = shopItemsList[itemIndex];
            if (nextShopItem.savedData.isUnlocked)
            {
                SelectItem(nextShopItem);
            }

            SetTemporarySelectedItem(nextShopItem);
        }

        [EditorButtonAttributeScriptableObject]
        public void TestUnlock5ItemsAndSave()
        {
            // Unlocks at most the first five items, or fewer when the list is shorter, and saves
            // once at the end.
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                if(i >= 5)
                {
                    break;
                }
                UnlockItemNoSave(shopItemsList[i]);
            }
            SaveAllData();
        }

        [EditorButtonAttributeScriptableObject]
        public void TestUnlockAllItemsAndSave()
        {
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                UnlockItemNoSave(shopItemsList[i]);
            }
            SaveAllData();
        }

        [EditorButtonAttributeScriptableObject]
        public void TestLockAllItemsAndSave()
        {
            // Only isUnlocked is cleared: the selection and the locked lists stay as they are, and
            // startUnlocked items come back unlocked on the next LoadAllData.
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                shopItemsList[i].savedData.isUnlocked = false;
            }
            SaveAllData();
        }
        [EditorButtonAttributeScriptableObject]
        public void TestLoadAllData()
        {
            LoadAllData();
        }
        /// <summary>
        /// Unity calls OnValidate in the editor when the asset's values change, so ID checks run on
        /// every edit.
        /// </summary>
        private void OnValidate()
        {
           ValidateItemsIDs();
        }

        /// <summary>
        /// Compares each pair once, so each duplicate pair is logged once, and counts startSelected
        /// items. It only logs and changes nothing.
        /// </summary>
        [EditorButtonAttributeScriptableObject]
        void ValidateItemsIDs()
        {
            int countOfStartSelected = 0;
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                var item1 = shopItemsList[i];
                if (item1.startSelected)
                {
                    countOfStartSelected += 1;
                    Debug.Log("selected item = " + item1.DisplayName);
                }
                for (int j = i + 1; j < shopItemsList.Count; j++)
                {
                    var item2 = shopItemsList[j];
                    if (item1.uniqueSaveID == item2.uniqueSaveID)
                    {
                        Debug.LogError(" two shop items have the same id - items = " + item1.DisplayName + " - " + item2.DisplayName);
                    }
                }
            }
            if(countOfStartSelected > 1)
            {
                Debug.LogError("more than one items are set to start selected");
            }
        }


        /// <summary>
        /// Leaves only the first item unlocked and selected, sets coins and every collectedPoints
        /// to 0 (highscores stay), hides the shop and per-item badges, rebuilds the locked lists
        /// from the new flags and saves. Items marked startUnlocked are saved locked here, but
        /// LoadAllData unlocks them again.
        /// </summary>
        [EditorButtonAttributeScriptableObject]
        private void DeleteSavedData_ResetAchievements_LockItems()
        {
            Coins = 0;
            if(shopItemsList.Count > 0)
            {
                shopItemsList[0].savedData.isSelected = true;
                shopItemsList[0].savedData.isUnlocked = true;
                for (int i = 1; i < shopItemsList.Count; i+=1)
                {
                    shopItemsList[i].savedData.isSelected = false;
                    shopItemsList[i].savedData.isUnlocked = false;
                }
            }
            for (int i = 0; i < achievementTypesList.Count; i+=1)
            {
                achievementTypesList[i].savedData.collectedPoints = 0;
            }
            OneMethodGUIButtonNotification.SaveHideNotificationStatic(_shopButtonNotificaitonID);
            for (int i = 0; i < shopItemsList.Count; i+=1)
            {
                string shopItemNotificationButtonID = ShopGUISingleItem.GetShopSingleItemNotificationButtonID(shopItemsList[i].uniqueSaveID);
                OneMethodGUIButtonNotification.SaveHideNotificationStatic(shopItemNotificationButtonID);
            }
            // OnEnable reloads only if autoLoad is on and data has not loaded yet, so the reset
            // values set above normally stand until SaveAllData writes them; the locked-item lists
            // are rebuilt from them.
            OnEnable();
            InitDictOfAchievementTypesToLockedItems();
            SaveAllData();
       }
        [EditorButtonAttributeScriptableObject]
        void LogAllItemNames()
        {
            string res = string.Empty;
            // Builds one line per item's display name and logs them as a single message.
            for (int i = 0; i < shopItemsList.Count; i++)
            {
                ShopSingleItem shopSingleItem = shopItemsList[i];
                res += shopSingleItem.DisplayName +" \n";
            }
            Debug.Log(res);
        }
    }

    /// <summary>
    /// Inspector-edited item definition. uniqueSaveID is both its SaveGame key and the key GetItem
    /// and GetItemIndex match on; price is read by TryBuyItem, and achievementPointsToUnlock only
    /// matters when isAchievementType is on.
    /// </summary>
    [Serializable]
    public class ShopSingleItem
    {
        public string displayName;
        public string uniqueSaveID;
        [Header("enabled or not")]
        public bool enabledMine = true;
        public int achievementPointsToUnlock = 100;
        public Sprite shopIcon;
        public GameObject artPrefab;
        [Header("price & achievemnt info")]
        public int price;
        public bool isAchievementType;
        /// <summary>
        /// Must equal an AchievementType.uniqueSaveID exactly, case included, for the item to enter
        /// that type's locked list.
        /// </summary>
        public string achievemntTypeUniqueSaveID;
        [Header("saved & default data")]
        public bool startUnlocked=false;
        public bool startSelected=false;
        /// <summary>
        /// LoadAllData replaces this object as a whole, from the save or with a new default.
        /// </summary>
        public ShopSingleItemSavedData savedData;
        [Header("Keep it up specific data")]
        public GameObject ballArtPrefab;
        [Header("SnakeIO Data")]
        public Assets.com.DalteNo.snakeIO.snakeSkins.SnakeSkinSO snakeIOSkinSO;


        public string DisplayName
        {
            get
            {
                return displayName;
            }
        }

        public string GetSelectedString()
        {
            return "Selected " + displayName;
        }


    }

    [Serializable]
    public class ShopSingleItemSavedData{
        public bool isUnlocked;
        public bool isSelected;
    }

    [Serializable]
    public class AchievementType
    {
        public string uniqueSaveID = "NotSet";
        [TextArea(3,10)]
        public string developerDescription;
        [Tooltip("example: score 1000 points - 'score' is the description before value")]
        public string descriptionBeforeValue;
        [Tooltip("example: score 1000 points - 'points' is the description after value")]
        public string descriptionAfterValue;
        [Tooltip("enable this for summation achievements ( example:  play 1000 times to unlock, it will auto display 150/1000 )")]
        public bool showSumOfTotalText;
        public AchievementTypeSavedData savedData;

        /// <summary>
        /// Example: "score", target "1000", "points", summation on and 150 collected give "score
        /// 1000  points" followed by a new line and " 150 / 1000".
        /// </summary>
        public string GetDescriptionString(string _itemTargetPoints)
        {
            string res = descriptionBeforeValue + "  " + _itemTargetPoints + "  " + descriptionAfterValue;
            if (showSumOfTotalText)
            {
                res += "\n " + savedData.collectedPoints + " / " + _itemTargetPoints;
            }
            return res;
        }
    }
    [Serializable]
    public class AchievementTypeSavedData
    {
        /// <summary>
        /// The running total, which SetPointsOfAchievementTypeNoSave can lower;
        /// achievementHighscore only ever rises.
        /// </summary>
        public int collectedPoints;
        public int achievementHighscore;
    }
}
