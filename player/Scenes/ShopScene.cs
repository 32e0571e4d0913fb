/*
 * Builds the shop scene around the one cached ShopItems asset. The manager's container, the saver,
 * the cells and both handlers all end up with that same instance, because
 * SceneAssets.ShopItemsContainer fills its container from the cached ShopItems(). The order is: an
 * EventSystem and its disabler, the modal and notification objects, the sound and saver objects,
 * then the canvas with its manager, one generated cell per catalogue item and a close button. Last
 * come the player and blank handlers.
 */
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.shop;
using Assets.com.cyborgAssets.shop.utils;
using Assets.com.cyborgAssets.sfx.sfxCollections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player.Scenes
{
    /// <summary>
    /// The shop's own scene ("shop creation scene"): the grid shop with a cell per item, its header,
    /// the not-enough-coins label and the close button; the data saver, the unlock sound, the
    /// EventSystem that steps aside for a host's one, and the two selection listeners.
    /// </summary>
    public static class ShopScene
    {
        public const string Name = "shop creation scene";

        public static void Build()
        {
            ShopItems shopItems = SceneAssets.ShopItems();

            GameObject eventSystem = new GameObject("ShopEventSystem");
            EventSystem shopEvents = eventSystem.AddComponent<EventSystem>();
            // The disabler is given the EventSystem on its own object.
            eventSystem.AddComponent<DisableEventSystemIfOneExists>().eventSystemToDisable = shopEvents;

            FrameworkScene.BuildModalAndNotification();
            GameObject sounds = new GameObject("ShopSFX");
            sounds.AddComponent<SFXCollection2D>().newCharacter_moveItRight = Art.Sound("UnlockSound", sounds.transform, 1f);
            new GameObject("ShopItemsSFX").AddComponent<ShopItemsSFXSingleton>();
            new GameObject("SaveShopItemsDataOnEnable").AddComponent<SaveShopItemsDataOnEnable>().shopItems = shopItems;

            GameObject canvas = Art.UiCanvas("ShopCanvas", 30);
            ShopGUIManager manager = canvas.AddComponent<ShopGUIManager>();
            manager.shopItemsContainer = SceneAssets.ShopItemsContainer();
            manager.closeShopOnItemSelect = false;
            manager.headerLabel = Art.UiText("HeaderLabel", canvas.transform, "", 0f, 800f);
            // The header's select button and the "Selected" label share y 700. The button calls
            // the manager's own header click handler.
            manager.selectButton_InHeader = Art.UiButton("HeaderSelectButton", canvas.transform, manager.HeaderSelectButtonClickActions, 0f, 700f).gameObject;
            manager.selectedLabel_InHeader = Art.UiText("HeaderSelectedLabel", canvas.transform, "Selected", 0f, 700f).gameObject;
            manager.noEnoughCoinsLabel = Art.UiText("NoEnoughCoinsLabel", canvas.transform, "Not enough coins", 0f, 600f);
            // The items parent is 1000 by 1000, centred, and every cell is parented under it.
            manager.itemsParent = Art.Ui("Items", canvas.transform, 0f, 0f, 1000f, 1000f).transform;
            // Each cell gets its index so it reads its own entry of shopItemsList.
            for (int i = 0; i < shopItems.shopItemsList.Count; i++) Cell(manager, shopItems, i);
            ShopCloseButton close = canvas.AddComponent<ShopCloseButton>();
            // The close button's click goes to UnloadShopScene on the ShopCloseButton added to the
            // canvas.
            Art.UiButton("ShopCloseButton", canvas.transform, close.UnloadShopScene, 400f, 850f);

            GameObject player = Art.Object("ShopPlayer", new Vector3(0f, -3f, 0f));
            PlayerShopHandler playerHandler = player.AddComponent<PlayerShopHandler>();
            playerHandler.shopItemsScriptableObject = shopItems;
            playerHandler.playerArt = Art.Object("DefaultArt", new Vector3(0f, -3f, 0f), player.transform);
            playerHandler.artParent = player.transform;
            // Both events are created here rather than left unset.
            playerHandler.OnUpdatePlayerArt = new UpdateArtEvent();
            BlankShopHandler blank = new GameObject("BlankShopHandler").AddComponent<BlankShopHandler>();
            blank.shopItemsScriptableObject = shopItems;
            blank.OnShopSingleItemUpdated = new UpdateShopSingleItemEvent();
        }

        /// <summary>One generated cell: price, name, the buy / select / selected buttons, the red dot and the images.</summary>
        static void Cell(ShopGUIManager manager, ShopItems shopItems, int index)
        {
            ShopSingleItem item = shopItems.shopItemsList[index];
            // The cell x position is -400 + 200 * index, so index 0 sits at -400 and index 4 at
            // 400. Cells are 180 wide, which leaves a 20-unit gap between them. Five cells span
            // -490 to 490 inside the 1000-wide parent.
            GameObject cell = Art.Ui("ShopItem" + index, manager.itemsParent, -400f + 200f * index, 0f, 180f, 300f);
            ShopGUISingleItem gui = cell.AddComponent<ShopGUISingleItem>();
            gui.shopItems = shopItems;
            gui.index = index;
            gui.shopGUIManager = manager;
            gui.circleBackground = Art.UiImage("Background" + index, cell.transform, 0f, 50f, 160f, 160f);
            gui.itemImage = Art.UiImage("ItemImage" + index, cell.transform, 0f, 50f, 120f, 120f);
            gui.priceLabel = Art.UiText("Price" + index, cell.transform, "", 0f, -60f);
            gui.nameLabel = Art.UiText("Name" + index, cell.transform, "", 0f, -90f);
            gui.temporarySelectedGameObject = Art.Ui("TempSelected" + index, cell.transform);
            // Achievement items such as Gold and Silver get LockedItemClickActions, and coin items
            // get TryBuyItem. The cast gives the conditional's two method groups a common delegate
            // type, which C# needs.
            gui.buyButton = Art.UiButton("Buy" + index, cell.transform, item.isAchievementType ? (UnityEngine.Events.UnityAction)gui.LockedItemClickActions : gui.TryBuyItem, 0f, -130f, 160f, 40f).gameObject;
            // The buy, select and selected buttons all occupy the same rect, at (0, -130) and 160
            // by 40.
            gui.selectButton = Art.UiButton("Select" + index, cell.transform, gui.UnlockedItemClickActions, 0f, -130f, 160f, 40f).gameObject;
            gui.selectedButton = Art.UiButton("Selected" + index, cell.transform, gui.SelectedItemClickActions, 0f, -130f, 160f, 40f).gameObject;
            gui.buttonNotification = cell.AddComponent<OneMethodGUIButtonNotification>();
            // The dot sits at (70, 130), near the cell's top-right, since the cell is 300 tall.
            gui.buttonNotification.notificationGameObject = Art.UiImage("Dot" + index, cell.transform, 70f, 130f, 30f, 30f).gameObject;
        }
    }
}
