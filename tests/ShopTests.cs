/*
 * Drives the shop with click and send commands, either in its own scene or opened from the
 * Framework scene. It then checks coins, unlock and selection state through the ShopItems asset,
 * the visible objects and the saved notification records. Persistence is checked by saving,
 * starting NewRun on the same save folder and reading the object states that process prints. The
 * achievement descriptions give the unlock thresholds: 50 points for Silver and 100 for Gold.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.shop;
using Assets.com.cyborgAssets.sfx.sfxCollections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The shop, in its own scene and opened over the framework scene.</summary>
    public class ShopTests
    {
        const string Shop = "shop creation scene";

        static ShopItems Items
        {
            get { return Player.Scenes.SceneAssets.ShopItems(); }
        }

        [Fact]
        public void BuyingPaysForAnAffordableItemAndRefusesADearerOneWithTheNotEnoughCoinsLabel()
        {
            Play play = new Play(Shop);
            // Item 1 is priced 50, so 70 coins left means the shop started with 120. Buying it
            // swaps its Buy button for Select.
            play.Do("frames 1", "click Buy1");
            Assert.Equal(70, Items.Coins);
            Assert.True(Items.shopItemsList[1].savedData.isUnlocked);
            Assert.True(Active("Select1"));
            Assert.False(Active("Buy1"));

            // Item 2 costs 500, more than the 70 left, so the coins and the lock stay as they were
            // and the not-enough-coins label shows. The label is gone 2.1 seconds later.
            play.Do("click Buy2");
            Assert.Equal(70, Items.Coins);
            Assert.False(Items.shopItemsList[2].savedData.isUnlocked);
            Assert.True(Active("NoEnoughCoinsLabel"));
            play.Do("seconds 2.1");
            Assert.False(Active("NoEnoughCoinsLabel"));
        }

        [Fact]
        public void SelectingAnUnlockedItemSwapsTheArtTellsTheListenersAndSurvivesANewRun()
        {
            Play play = new Play(Shop);
            List<string> forwarded = new List<string>();
            Get<BlankShopHandler>("BlankShopHandler").OnShopSingleItemUpdated.AddListener(item => forwarded.Add(item.displayName));
            play.Do("frames 1", "click Buy1", "click Select1");
            Assert.True(Active("HeaderSelectButton"));
            // Clicking Select1 only brings up the header button. The selection stays on item 0
            // until that button is clicked.
            Assert.Same(Items.shopItemsList[0], Items.GetSelectedItem());
            play.Do("click HeaderSelectButton");
            Assert.Same(Items.shopItemsList[1], Items.GetSelectedItem());
            Assert.True(Active("HeaderSelectedLabel"));
            Assert.True(Active("Selected1"));
            Assert.False(Active("Selected0"));
            // The forwarded names are Classic (item 0, the selection before the switch) and then
            // Blue (item 1).
            Assert.Equal(new[] { "Classic", "Blue" }, forwarded);
            Assert.True(Active("BlueArt(Clone)"));
            Assert.Null(GameObject.Find("DefaultArt"));

            // The new process only sees what was written to the save folder, so these printed
            // states show that the selection and its art were restored from disk.
            string output = NewRun(Shop, play.SaveFolder, "frames 1", "print Selected1", "print Selected0", "print BlueArt(Clone)");
            Assert.Contains("Selected1: active=True", output);
            Assert.Contains("Selected0: active=False", output);
            Assert.Contains("BlueArt(Clone): active=True", output);
        }

        [Fact]
        public void TheCatalogueCoinsAndAchievementProgressComeBackInANewRun()
        {
            Play play = new Play(Shop);
            // The two calls add 20 achievement points. SaveAllData writes them, along with the
            // coins and the unlock, before the restart.
            play.Do("frames 1", "click Buy1", "send ShopItems TestAdd10AchievementPoints", "send ShopItems TestAdd10AchievementPoints", "send ShopItems SaveAllData");
            string output = NewRun(Shop, play.SaveFolder, "frames 1", "print ShopItems _coins", "print Select1", "print Buy2", "click Buy3", "print ModalDescription m_Text");
            Assert.Contains("ShopItems: _coins=70", output);
            Assert.Contains("Select1: active=True", output);
            Assert.Contains("Buy2: active=True", output);
            // Buy3 on the locked Gold item opens its description, whose progress text shows the
            // restored 20 of 100 points.
            Assert.Contains("20 / 100", output);
        }

        [Fact]
        public void AchievementPointsUnlockTheNextItemOneACallInAscendingOrderWithNotificationSoundAndRedDots()
        {
            Play play = new Play(Shop);
            play.Do("frames 1");
            // The call returns the new total, 150. That clears both Silver's 50 and Gold's 100,
            // yet only Silver, the lower threshold, unlocks in this call.
            Assert.Equal(150, Items.addPointsToAchievementTypeNoSave("Points_Achievement", 150));
            Assert.True(Items.shopItemsList[4].savedData.isUnlocked);
            Assert.False(Items.shopItemsList[3].savedData.isUnlocked);
            Assert.Equal("Unlocked Silver!", Text("TopNotificationLabel"));
            Assert.True(SFXCollection2D.instance.newCharacter_moveItRight.isPlaying);
            Assert.True(OneMethodGUIButtonNotification.LoadV1Data("ShopButtonNotification").showNotification);
            Assert.Equal("Silver", OneMethodGUIButtonNotification.LoadV1Data("ShopButtonNotification").sourceItemID);
            // Reloading the scene rebuilds the item views, whose red dots then come from the saved
            // notification data.
            play.Do("load \"" + Shop + "\"", "frames 1");
            Assert.True(Active("Dot4"));
            Assert.False(Active("Dot3"));

            // Ten more points make a second call, and that call unlocks the next threshold, Gold.
            play.Do("send ShopItems TestAdd10AchievementPoints");
            Assert.True(Items.shopItemsList[3].savedData.isUnlocked);
            Assert.Equal("Unlocked Gold!", Text("TopNotificationLabel"));
        }

        [Fact]
        public void RedDotsClearWhenTheShopOpensOrTheItemIsViewed()
        {
            Play play = new Play("Framework");
            play.Do("frames 1");
            // 60 points pass Silver's 50, which raises the shop-button notification. SaveAllData
            // stores it before the shop is opened.
            Items.addPointsToAchievementTypeNoSave("Points_Achievement", 60);
            Items.SaveAllData();
            Assert.True(OneMethodGUIButtonNotification.LoadV1Data("ShopButtonNotification").showNotification);
            // Opening the shop clears only the shop-button record. The item's dot stays until
            // Select4 is clicked, which then clears Silver's own record.
            play.Do("click ShopButton", "frames 1");
            Assert.False(OneMethodGUIButtonNotification.LoadV1Data("ShopButtonNotification").showNotification);
            Assert.True(Active("Dot4"));
            play.Do("click Select4");
            Assert.False(Active("Dot4"));
            Assert.False(OneMethodGUIButtonNotification.LoadV1Data("ItemUnlockedNotification_Silver").showNotification);
        }

        [Fact]
        public void PreviewWrapsThroughTheItemsWithoutBuyingAndTheArrowVariantSelectsUnlockedOnes()
        {
            Play play = new Play(Shop);
            // Stepping back from item 0 wraps to item 4, the last of five, and two steps forward
            // then go 4 to 0 to 1. Previewing neither buys nor changes the real selection.
            play.Do("frames 1", "send ShopItems TemporarySelectPreviousItem");
            Assert.Same(Items.shopItemsList[4], Items.GetTemporarySelectedItem());
            Assert.True(Active("TempSelected4"));
            play.Do("send ShopItems TemporarySelectNextItem", "send ShopItems TemporarySelectNextItem");
            Assert.Same(Items.shopItemsList[1], Items.GetTemporarySelectedItem());
            Assert.False(Items.shopItemsList[1].savedData.isUnlocked);
            Assert.Same(Items.shopItemsList[0], Items.GetSelectedItem());

            // With item 1 bought, stepping back to item 0 and then using the select-or-preview
            // step reaches item 1 and, because it is unlocked, selects it.
            play.Do("click Buy1", "send ShopItems TemporarySelectPreviousItem", "send ShopItems SelectAndORTemporarySelectNextItem");
            Assert.Same(Items.shopItemsList[1], Items.GetSelectedItem());
            // The next step reaches item 2, which is still locked, so it is only previewed and
            // item 1 stays selected.
            play.Do("send ShopItems SelectAndORTemporarySelectNextItem");
            Assert.Same(Items.shopItemsList[2], Items.GetTemporarySelectedItem());
            Assert.Same(Items.shopItemsList[1], Items.GetSelectedItem());
        }

        [Fact]
        public void TheGridShopOpensOverAnotherSceneWithALoadingCanvasListsTheItemsAndCloses()
        {
            Play play = new Play("Framework");
            // The loading panel is visible in the frame of the click and gone one frame later,
            // when the shop scene is loaded beside Framework.
            play.Do("frames 1", "click ShopButton");
            Assert.True(Active("LoadingPanel"));
            play.Do("frames 1");
            Assert.False(Active("LoadingPanel"));
            Assert.True(SceneManager.GetSceneByName(Shop).IsValid());
            // Only the host scene's event system stays enabled; the shop scene's own one is turned
            // off.
            Assert.False(Get<UnityEngine.EventSystems.EventSystem>("ShopEventSystem").enabled);
            Assert.True(Get<UnityEngine.EventSystems.EventSystem>("EventSystem").enabled);
            Assert.Equal(new[] { "0", "50", "500", "0", "0" }, Enumerable.Range(0, 5).Select(i => Text("Price" + i)));
            Assert.Equal(new[] { "Classic", "Blue", "Red", "Gold", "Silver" }, Enumerable.Range(0, 5).Select(i => Text("Name" + i)));
            Assert.True(Active("Selected0"));
            Assert.True(Active("Buy2"));
            Assert.True(Active("Coin"));

            // Closing unloads the shop scene and its item views, while the Coin object stays
            // active.
            play.Do("click ShopCloseButton", "frames 1");
            Assert.False(SceneManager.GetSceneByName(Shop).IsValid());
            Assert.Null(GameObject.Find("ShopItem0"));
            Assert.True(Active("Coin"));
        }

        [Fact]
        public void TheAchievementDescriptionShowsAsAModalOrInTheHeader()
        {
            Play play = new Play(Shop);
            play.Do("frames 1");
            // 20 achievement points are added before Buy3 on Gold, so its modal reads 20 / 100.
            Items.addPointsToAchievementTypeNoSave("Points_Achievement", 20);
            play.Do("click Buy3");
            Assert.True(Active("ModalOKCanvas"));
            Assert.Equal("Gold", Text("ModalTitle"));
            Assert.Equal("Score 100 points \n 20 / 100", Text("ModalDescription"));

            // With the header flag set, the description for Silver goes to the header label and
            // shows its own 50-point threshold.
            Get<ShopGUIManager>("ShopCanvas").showAchievementDescriptionInHeader = true;
            play.Do("click Buy4");
            Assert.True(Active("HeaderLabel"));
            Assert.Equal("Score 50 points \n 20 / 50", Text("HeaderLabel"));
        }
    }
}
