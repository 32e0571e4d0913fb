/*
 * Tests the shop panel, skin previews on the menu snake, how the selected skin dresses the local
 * snake, and unlocks earned from points. Shop is shorthand for Refs.shopItems. Items are addressed
 * by index or display name, with index 0 as the first skin. Each test starts from the "Start"
 * scene, drives the menu with clicks, and checks both the shop's selection state and the visible
 * objects.
 */
using System.Linq;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.shop;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using outlineAssetNamespaceMine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;
using static Tests.SnakeGame;

namespace Tests
{
    /// <summary>The shop over the snake game's menu, the skins it gives the snakes, and unlocks from points.</summary>
    public class SnakeShopTests
    {

        static ShopItems Shop
        {
            get { return Refs.shopItems; }
        }

        [Fact]
        public void TheShopPanelOpensOverTheMenuTheArrowsPreviewSkinsOnTheMenuSnakeAndItCloses()
        {
            Play play = new Play("Start");
            play.Do("frames 2", "click NewMenuShopButton", "frames 1");
            Assert.True(Active("ShopPanelPanel"));
            Assert.False(Active("NewMenuPanel"));
            SnakeSkinModule menuSkin = Refs.menuSnakeManager.snakeRefsCore.snakeSkinModule;
            play.Do("click ShopRightArrow");
            // One right-arrow click previews item 1. A later left-arrow click returns to item 0.
            ShopSingleItem previewed = Shop.GetTemporarySelectedItem();
            Assert.Same(Shop.shopItemsList[1], previewed);
            Assert.Same(previewed.snakeIOSkinSO, menuSkin.selectedSkin);
            play.Do("click ShopLeftArrow");
            Assert.Same(Shop.shopItemsList[0], Shop.GetTemporarySelectedItem());
            // Previewing changes only the temporary selection, so the real selection stays on item
            // 0.
            Assert.Same(Shop.shopItemsList[0], Shop.GetSelectedItem());
            // The left arrow is hidden on the first item.
            Assert.False(Active("ShopLeftArrow"));
            play.Do("click ShopCloseButton", "frames 1");
            Assert.False(Active("ShopPanelPanel"));
            Assert.True(Active("NewMenuPanel"));
        }

        [Fact]
        public void TheSelectedSkinDressesTheLocalSnakeHeadBodyColourBarAndOutline()
        {
            Play play = new Play("Start");
            play.Do("frames 2");
            // Sets 10 achievement points, without saving, before item 1 is selected.
            Shop.SetPointsOfAchievementTypeNoSave("Points_Achievement", 10);
            Shop.SelectItem(Shop.shopItemsList[1]);
            // 3.1 seconds covers the countdown, so the round is running when the checks start.
            play.Do("click NewMenuPlayButton", "seconds 3.1");
            SnakeRefsCore local = Refs.localPlayer;
            SnakeSkinSO blue = Shop.shopItemsList[1].snakeIOSkinSO;
            Assert.Same(blue, local.snakeSkinModule.selectedSkin);
            Assert.Equal(blue.color, local.ioPlayerData.playerColor);
            Assert.Equal(blue.color, OneMethodGUILevelProgressBar.instance.progresBarImage.color);
            // The last body part stands for the body and must carry the skin colour.
            Assert.Equal(blue.color, local.snakeModule.snakeBodyParts.Last().bodyMeshRenderer.sharedMaterial.color);
            Outline outline = local.snakeSkin_3DModelHeadRefs.headMeshRenderer.GetComponent<Outline>();
            Assert.NotNull(outline);
            Assert.Equal(blue.headOutlineColor, outline.OutlineColor);
        }

        [Fact]
        public void PointsReachedInARoundUnlockTheNextSkinWithItsNotificationAndTheShopButtonsRedDot()
        {
            Play play = new Play("Start");
            play.Do("frames 2");
            Refs.localPlayer.SnakeDestroyerModule.losingEnabled = false;
            play.Do("click NewMenuPlayButton", "frames 2");
            Refs.localPlayer.ioPlayerData.AddPoints(1000, true);
            // 1000 of 2000 is 50 percent: one call unlocks the lowest locked skin only.
            Assert.True(Shop.shopItemsList.First(i => i.displayName == "Blue").savedData.isUnlocked);
            Assert.False(Shop.shopItemsList.First(i => i.displayName == "Red").savedData.isUnlocked);
            Assert.Equal("Unlocked Blue!", Text("TopNotificationLabel"));
            // The shop data is saved and then the button refreshes by hand, before its dot is
            // checked.
            Shop.SaveAllData();
            OneMethodGUIButtonNotification dot = Get<OneMethodGUIButtonNotification>("NewMenuShopButton");
            dot.UpdateNotificationState();
            Assert.True(dot.notificationGameObject.activeSelf);
        }

        [Fact]
        public void TheMenuSnakeShowsThePreviewedSkinWigglesAndGoesBlackForALockedSkin()
        {
            Play play = new Play("Start");
            play.Do("frames 2");
            // Turns on the black body system before opening the shop, so the locked item 1
            // previews in black.
            Refs.menuSnakeManager.menuSnakeBlackBodyModule.blackSystemEnabled = true;
            play.Do("click NewMenuShopButton", "frames 1", "click ShopRightArrow", "frames 1");
            SnakeRefsCore menuSnake = Refs.menuSnakeManager.snakeRefsCore;
            Assert.Same(Shop.shopItemsList[1].snakeIOSkinSO, menuSnake.snakeSkinModule.selectedSkin);
            Vector3 head = Refs.menuSnakeManager.menuSnakeAnimator.bodyPartsParents[0].position;
            play.Do("frames 5");
            // The head moves over five frames, which is the wiggle.
            Assert.NotEqual(head, Refs.menuSnakeManager.menuSnakeAnimator.bodyPartsParents[0].position);
            Material black = Refs.menuSnakeManager.menuSnakeBlackBodyModule.blackMaterial;
            // At least one body part must use the black material. Parts without a renderer are
            // skipped.
            Assert.Contains(menuSnake.snakeModule.snakeBodyParts, p => p.bodyMeshRenderer != null && p.bodyMeshRenderer.sharedMaterial == black);
        }
    }
}
