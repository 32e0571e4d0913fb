/*
 * Builds the game scene's interface and menu stage. BuildScreens makes each screen as a canvas
 * with a ShowGUIFor, then attaches the screen component and its labels, images and buttons, wiring
 * clicks and edits as persistent listeners. It ends with the three main menu layouts and then the
 * shop panel, which looks up the new layout's shop button by name, so that order is required. The
 * menu stage sits far from the arena and dresses a snake whose controller is parked on an inactive
 * child. Every builder reads managers that BuildManagers already placed in refs.
 */
using System.Collections.Generic;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.core;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.shop;
using Assets.com.cyborgAssets.shop.shopArrowsGUI;
using Assets.com.cyborg3dParty.offscreenIndicator;
using Assets.com.DalteNo.modular.input;
using Assets.com.DalteNo.snakeIO;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.managers.menuSnake;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;
using UnityEngine.UI;

namespace Player.Scenes
{
    public static partial class GameScene
    {
        /// <summary>The menus and the in-game screens, each a root canvas as the screens' singletons expect.</summary>
        static void BuildScreens(ManagersRefs refs)
        {
            // Modal and notification canvases come first, from the shared framework builder.
            FrameworkScene.BuildModalAndNotification();
            ShowGUIFor credits = FrameworkScene.ShowFor("CreditsCanvas", out _);
            // Art.Set assigns showGUIFor by field name, used for screens whose field isn't set
            // directly as the loading screen's is.
            Art.Set(credits.gameObject.AddComponent<Assets.com.cyborgAssets.gui.oneMethod.OMGuiCredits>(), "showGUIFor", credits);
            ShowGUIFor loading = FrameworkScene.ShowFor("LoadingCanvas", out _);
            loading.gameObject.AddComponent<OneMethodGUILoadingCanvas>().showGUIFor = loading;
            Art.UiCanvas("VoodooSettingsCanvas").AddComponent<OMGUI_SnakeIO_VoodooSettingsPanel>();
            GameObject bannerCanvas = Art.UiCanvas("BannerBarCanvas", 40);
            // The banner bar is 1080 wide and 100 high, centred at y -910, the same width as the
            // loss screen's restart button.
            bannerCanvas.AddComponent<OMGUI_SnakeIO_BannerAdBlackBar>().canvasGO = Art.UiImage("BannerBar", bannerCanvas.transform, 0f, -910f, 1080f, 100f).gameObject;
            Art.UiCanvas("OffScreenIndicator").AddComponent<OffScreenIndicatorCyborg>();

            // The kill score pop-up canvas is built with the arguments 6 and 300.
            OneMethodGUIScoreUpCanvas scoreUp = FrameworkScene.ScoreUpCanvas("KillScoreUpCanvas", 6, 300f);
            // Kept to its scene: ManagersRefs finds it by tag on each load of the game.
            scoreUp.dontDestroyOnLoad = false;
            refs.tutorialManager.oneMethodGUIScoreUp = scoreUp;

            GameObject joystickCanvas = Art.UiCanvas("JoystickCanvas", 3);
            GameObject joystick = Art.UiImage("Joystick", joystickCanvas.transform, 0f, -600f, 400f, 400f).gameObject;
            // The joystick image is tagged "Joystick" and carries the Joystick component.
            joystick.tag = "Joystick";
            joystick.AddComponent<Joystick>();

            GameObject tutorial = Art.UiCanvas("TutorialCanvas", 4);
            Art.UiText("TutorialLabel", tutorial.transform, "Drag to steer, double tap to boost", 0f, 300f);
            // The tutorial starts hidden, and refs gets the canvas so other code can show it.
            tutorial.SetActive(false);
            refs.tutorialCanvas = tutorial;
            DoSomethingAtTapX tapX = tutorial.AddComponent<DoSomethingAtTapX>();
            // On the third tap, the listener turns the tutorial canvas off again.
            tapX.targetTap = 3;
            UnityEditor.Events.UnityEventTools.AddPersistentListener(tapX.onTargetReached, () => tutorial.SetActive(false));
            refs.disableTutorialAtTapX = tapX;

            ShowGUIFor countdownFor = FrameworkScene.ShowFor("CountdownCanvas", out GameObject countdownPanel, true);
            OMGUI_SnakeIO_Countdown countdown = countdownFor.gameObject.AddComponent<OMGUI_SnakeIO_Countdown>();
            Art.Set(countdown, "showGUIFor", countdownFor);
            // The countdown title starts empty; the countdown component fills it in.
            countdown.titleLabel = Art.UiText("CountdownTitle", countdownPanel.transform, "", 0f, 200f);

            ShowGUIFor barFor = FrameworkScene.ShowFor("ProgressBarCanvas", out GameObject barPanel);
            OneMethodGUILevelProgressBar bar = barFor.gameObject.AddComponent<OneMethodGUILevelProgressBar>();
            Art.Set(bar, "showGUIFor", barFor);
            // The background and the progress bar share one 600 by 40 rectangle at y 850. The
            // best-progress bar is a 10-high strip on the same spot.
            bar.progressBarImageBackground = Art.UiImage("ProgressBarBackground", barPanel.transform, 0f, 850f, 600f, 40f);
            bar.progresBarImage = Art.UiImage("ProgressBar", barPanel.transform, 0f, 850f, 600f, 40f);
            bar.bestProgressBarImage = Art.UiImage("BestProgressBar", barPanel.transform, 0f, 850f, 600f, 10f);
            bar.progressLabel = Art.UiText("ProgressLabel", barPanel.transform, "", 0f, 800f);
            bar.killCountLabel = Art.UiText("KillCountLabel", barPanel.transform, "", 350f, 850f);

            ShowGUIFor boardFor = FrameworkScene.ShowFor("ScoreBoardCanvas", out GameObject boardPanel);
            OMGUI_SnakeIO_InGameScoreBoard board = boardFor.gameObject.AddComponent<OMGUI_SnakeIO_InGameScoreBoard>();
            Art.Set(board, "showGUIFor", boardFor);
            board.list = new List<SnakeIO_InGameScoreBoardModule>();
            // Six rows, one for each snake in play: the player and the five AI. Row i sits at x
            // 350 and y 700 - 50i, so row 0 is at 700 and row 5 at 450. Each row has a label and a
            // 40 by 40 image 170 to its left.
            for (int i = 0; i < 6; i++)
            {
                SnakeIO_InGameScoreBoardModule row = Art.Ui("ScoreBoardRow" + i, boardPanel.transform, 350f, 700f - 50f * i, 300f, 50f).AddComponent<SnakeIO_InGameScoreBoardModule>();
                row.label = Art.UiText("ScoreBoardLabel" + i, row.transform);
                row.image = Art.UiImage("ScoreBoardImage" + i, row.transform, -170f, 0f, 40f, 40f);
                board.list.Add(row);
            }

            ShowGUIFor lossFor = FrameworkScene.ShowFor("LossCanvas", out GameObject lossPanel);
            OMGUI_SnakeIO_LossScreenTapToRestart loss = lossFor.gameObject.AddComponent<OMGUI_SnakeIO_LossScreenTapToRestart>();
            Art.Set(loss, "showGUIFor", lossFor);
            loss.titleLabel = Art.UiText("LossTitle", lossPanel.transform, "", 0f, 300f);
            loss.progressLabel = Art.UiText("LossProgress", lossPanel.transform, "", 0f, 150f);
            loss.progressSlider = Art.Ui("LossSlider", lossPanel.transform, 0f, 100f, 600f, 40f).AddComponent<Slider>();
            loss.tapToRestartLabel = Art.UiText("LossTapLabel", lossPanel.transform, "", 0f, -300f);
            // The restart button is 1080 by 1200 and centred, so a tap on most of the screen
            // counts. Its click hides the loss screen.
            loss.tapToRestartButton = Art.UiButton("TapToRestartButton", lossPanel.transform, null, 0f, 0f, 1080f, 1200f);
            UnityEditor.Events.UnityEventTools.AddPersistentListener(loss.tapToRestartButton.onClick, loss.HideGUI);
            loss.killCountParent = Art.Ui("LossKillCount", lossPanel.transform, 0f, 0f);
            loss.killCountLabel = Art.UiText("LossKillCountLabel", loss.killCountParent.transform);

            ShowGUIFor chanceFor = FrameworkScene.ShowFor("SecondChanceCanvas", out GameObject chancePanel, true);
            OMGUI_SnakeIO_SecondChance chance = chanceFor.gameObject.AddComponent<OMGUI_SnakeIO_SecondChance>();
            chance.showGUIFor = chanceFor;
            chance.gameOverLabel = Art.UiText("SecondChanceTitle", chancePanel.transform, "", 0f, 300f);
            // The second-chance heart is positioned without a size.
            chance.heartImage = Art.UiImage("Heart", chancePanel.transform, 0f, 100f);
            chance.watchAdButton = Art.UiButton("WatchAdButton", chancePanel.transform, null, 0f, -100f);
            chance.skipButton = Art.UiButton("SkipButton", chancePanel.transform, null, 0f, -300f);
            // Each button's label is parented to that button.
            chance.watchAdLabel = Art.UiText("WatchAdLabel", chance.watchAdButton.transform, "Continue");
            chance.skipLabel = Art.UiText("SkipLabel", chance.skipButton.transform, "No thanks");

            // The main menus must come before the shop panel, which searches the new menu's panel
            // for its shop button.
            BuildMainMenus(refs);
            BuildShopPanel(refs);
        }

        /// <summary>The three main menu layouts the GUI A/B test picks from; the new one is the default.</summary>
        static void BuildMainMenus(ManagersRefs refs)
        {
            // One MainMenuGUISnakeIO serves all three layouts, and their buttons call its actions.
            MainMenuGUISnakeIO menu = new GameObject("MainMenuGUI").AddComponent<MainMenuGUISnakeIO>();
            menu.countdownDuration = 3f;
            refs.abTest_OldGUI.oldGUI = MainMenu("OldMenu", menu, refs);
            refs.abTest_OldGUI.newGUI = MainMenu("NewMenu", menu, refs);
            refs.abTest_OldGUI.V3ArrowsGUI = MainMenu("ArrowsMenu", menu, refs);
            // Both the controller and refs point at the new layout.
            menu.oMGuiSnakeIOMainMenu = refs.abTest_OldGUI.newGUI;
            refs.oMGuiSnakeIOMainMenu = refs.abTest_OldGUI.newGUI;
            // The start-longer button goes under the first child of the new layout's canvas, the
            // same child BuildShopPanel searches for the shop button.
            menu.startLongerButton = Art.UiButton("StartLongerButton", refs.abTest_OldGUI.newGUI.transform.GetChild(0), menu.StartLongerButtonActions, 0f, -450f).gameObject;
        }

        /// <summary>
        /// Builds one main menu layout on its own canvas. Every element's name starts with the
        /// layout name, so the new layout's shop button is called "NewMenuShopButton".
        /// </summary>
        static OMGuiSnakeIOMainMenu MainMenu(string name, MainMenuGUISnakeIO menu, ManagersRefs refs)
        {
            ShowGUIFor showFor = FrameworkScene.ShowFor(name + "Canvas", out GameObject panel);
            OMGuiSnakeIOMainMenu screen = showFor.gameObject.AddComponent<OMGuiSnakeIOMainMenu>();
            Art.Set(screen, "showGUIFor", showFor);
            Transform p = panel.transform;
            screen.gameNameLabel = Art.UiText(name + "Title", p, "Snake", 0f, 700f);
            screen.bestProgressValueLabel = Art.UiText(name + "BestProgress", p, "", 0f, 550f);
            screen.progressSlider = Art.Ui(name + "ProgressSlider", p, 0f, 500f, 600f, 40f).AddComponent<Slider>();
            screen.playerNameInputField = Art.Ui(name + "NameInput", p, 0f, 400f, 500f, 80f).AddComponent<InputField>();
            // Finishing an edit of the name field hands the text to the shared menu's
            // SetPlayerName.
            UnityEditor.Events.UnityEventTools.AddPersistentListener(screen.playerNameInputField.onEndEdit, menu.SetPlayerName);
            screen.tipsLabel = Art.UiText(name + "Tips", p, "", 0f, 300f);
            screen.aiLabel = Art.UiText(name + "AILabel", p, "", 0f, 250f);
            screen.playButton = Art.UiButton(name + "PlayButton", p, menu.StartButtonActions, 0f, -200f, 600f, 200f);
            // The play button both runs the menu's start actions and hides this layout.
            UnityEditor.Events.UnityEventTools.AddPersistentListener(screen.playButton.onClick, screen.HideGUI);
            // The shop, credits and settings buttons sit in a row at y -700, at x -350, 0 and 350.
            Art.UiButton(name + "ShopButton", p, menu.ShowShopButtonActions, -350f, -700f);
            Art.UiButton(name + "CreditsButton", p, menu.ShowCredits, 0f, -700f);
            Art.UiButton(name + "SettingsButton", p, menu.ShowVoodooSettingsPanel, 350f, -700f);
            // The no-ads button's click is set up by its own component, not by a passed action.
            Voodoo.Sauce.Components.NoAdsButton noAds = Art.UiButton(name + "NoAdsButton", p, null, 350f, 700f).gameObject.AddComponent<Voodoo.Sauce.Components.NoAdsButton>();
            screen.noAdsButton = noAds;
            return screen;
        }

        /// <summary>The shop panel over the menu: arrows through the skins, the header select button, the achievement text and the shop button's red dot.</summary>
        static void BuildShopPanel(ManagersRefs refs)
        {
            ShowGUIFor showFor = FrameworkScene.ShowFor("ShopPanelCanvas", out GameObject panel);
            OMGUI_ShopItems shop = showFor.gameObject.AddComponent<OMGUI_ShopItems>();
            shop.showGUIFor = showFor;
            Transform p = panel.transform;
            // ShopGUIManager lives on the panel itself and works on a container freshly built by
            // SceneAssets; the arrow refs below share that same container.
            ShopGUIManager manager = panel.AddComponent<ShopGUIManager>();
            manager.shopItemsContainer = SceneAssets.SnakeShopItemsContainer();
            manager.headerLabel = Art.UiText("ShopHeaderLabel", p, "", 0f, 700f);
            // The select button and the "Selected" label share a spot at y -500.
            manager.selectButton_InHeader = Art.UiButton("ShopSelectButton", p, manager.HeaderSelectButtonClickActions, 0f, -500f).gameObject;
            manager.selectedLabel_InHeader = Art.UiText("ShopSelectedLabel", p, "Selected", 0f, -500f).gameObject;
            manager.noEnoughCoinsLabel = Art.UiText("ShopNoCoinsLabel", p, "Not enough coins", 0f, 600f);
            shop.shopGUIManager = manager;
            shop.closeButton = Art.UiButton("ShopCloseButton", p, shop.HideGUI, 400f, 850f);

            // The arrow refs hold the container, the achievement module and the shop button's red
            // dot, and the arrow manager reads all three.
            ShopArrowsGUIRefs arrowRefs = panel.AddComponent<ShopArrowsGUIRefs>();
            arrowRefs.shopItemsContainer = manager.shopItemsContainer;
            ShopArrowsAchievementModule achievement = panel.AddComponent<ShopArrowsAchievementModule>();
            achievement.shopArrowsGUIRefs = arrowRefs;
            achievement.achievementDescriptionGO = Art.Ui("AchievementDescription", p, 0f, -300f, 600f, 100f);
            achievement.achievementLabel = Art.UiText("AchievementLabel", achievement.achievementDescriptionGO.transform);
            achievement.achievementSlider = Art.Ui("AchievementSlider", achievement.achievementDescriptionGO.transform, 0f, -40f, 500f, 20f).AddComponent<Slider>();
            arrowRefs.shopArrowsAchievementModule = achievement;
            // Transform.Find looks only at direct children, so the lookup depends on the new
            // menu's shop button being directly under that first child.
            Transform shopButton = refs.abTest_OldGUI.newGUI.transform.GetChild(0).Find("NewMenuShopButton");
            OneMethodGUIButtonNotification dot = shopButton.gameObject.AddComponent<OneMethodGUIButtonNotification>();
            // The dot saves under the notification ID from refs.shopItems, which BuildManagers
            // filled.
            dot.uniqueSaveID = refs.shopItems.shopButtonNotificationID;
            // The dot is a 30 by 30 image offset (90, 30) from the shop button's centre.
            dot.notificationGameObject = Art.UiImage("ShopButtonDot", shopButton, 90f, 30f, 30f, 30f).gameObject;
            arrowRefs.shopButtonNotification = dot;
            ShopArrowsGUIManager arrows = panel.AddComponent<ShopArrowsGUIManager>();
            arrows.shopArrowsGUIRefs = arrowRefs;
            // The arrows sit 400 left and right of the panel centre and call the arrow manager's
            // click actions.
            arrows.rightArrow = Art.UiButton("ShopRightArrow", p, arrows.RightArrowClickActions, 400f, 0f).gameObject;
            arrows.leftArrow = Art.UiButton("ShopLeftArrow", p, arrows.LeftArrowClickActions, -400f, 0f).gameObject;
        }

        /// <summary>The menu stage: its camera, camera points, ground and the snake that wears the previewed skin.</summary>
        static void BuildMenuSnake(ManagersRefs refs)
        {
            // The menu snake is made first, so its head and body exist when the menu's Start dresses it.
            SnakeRefsCore snake = SnakeParts.Snake("MenuSnake", PlayerType.AI, new Vector3(0f, 0f, 200f), refs);
            // The stage is centred at z 200, far outside the arena wall of radius 31. Its cameras
            // and parts are placed relative to that point.
            GameObject stage = Art.Object("MenuStage", new Vector3(0f, 0f, 200f));
            MenuSnakeManager menu = stage.AddComponent<MenuSnakeManager>();
            menu.managersRefs = refs;
            refs.menuSnakeManager = menu;
            // The menu camera starts on the menu camera point (6 up, 10 in front of the stage).
            // The shop point is lower and closer, at 4 up and 6 in front.
            menu.menuCamera = Art.Object("MenuCamera", new Vector3(0f, 6f, 190f));
            menu.menuCamera.AddComponent<Camera>();
            menu.menuCameraPoint = Art.Object("MenuCameraPoint", new Vector3(0f, 6f, 190f), stage.transform).transform;
            menu.shopCameraPoint = Art.Object("ShopCameraPoint", new Vector3(0f, 4f, 194f), stage.transform).transform;
            menu.menuGround = Art.Object("MenuGround", new Vector3(0f, 0f, 200f), stage.transform);
            menu.menuObject = Art.Object("MenuObject", new Vector3(0f, 0f, 200f), stage.transform);

            // The menu snake is untagged and skips the local player's unique skin, so it shows
            // whatever skin the menu previews.
            snake.tag = "Untagged";
            snake.snakeSkinModule.localPlayerUniqueSkinEnabled = false;
            // The menu snake is only dressed and posed: its controller sits on an inactive child,
            // so it never hears the start of play.
            Object.DestroyImmediate(snake.snakeController);
            // DestroyImmediate removes the old controller at once, so the snake never carries two
            // controllers. The replacement sits on a child that is inactive from the start and has
            // no movement.
            GameObject controller = Art.Object("MenuSnakeController", snake.transform.position, snake.transform);
            controller.SetActive(false);
            snake.snakeController = controller.AddComponent<SnakeController>();
            snake.snakeController.snakeRefsCore = snake;
            snake.snakeController.movementType = SnakeController.MovementTypeEnum.none;
            menu.menuSnake = snake.gameObject;
            menu.snakeRefsCore = snake;
            menu.menuSnakeSkinModule = stage.AddComponent<MenuSnakeSkinModule>();
            menu.menuSnakeSkinModule.menuSnakeManager = menu;
            menu.menuSnakeSkinModule.snakeRefsCore = snake;
            menu.menuSnakeSkinModule.pointToLookAt = Art.Object("MenuLookAt", new Vector3(0f, 0f, 196f), stage.transform).transform;
            menu.menuSnakeAnimator = stage.AddComponent<MenuSnakeAnimator>();
            menu.menuSnakeAnimator.menuSnakeManager = menu;
            menu.menuSnakeAnimator.headRightPoint = Art.Object("MenuHeadRight", new Vector3(1f, 0f, 200f), stage.transform).transform;
            menu.menuSnakeBlackBodyModule = stage.AddComponent<MenuSnakeBlackBodyModule>();
            menu.menuSnakeBlackBodyModule.menuSnakeManager = menu;
            // The black material is named "Black", coloured black and created without a shader.
            menu.menuSnakeBlackBodyModule.blackMaterial = new Material((Shader)null) { name = "Black", color = Color.black };
            for (int i = 0; i < 8; i++)
            {
                // Eight menu body parts, one unit apart, running back from z 200 to 193. Each has
                // an art child.
                Transform part = Art.Object("MenuPart" + i, new Vector3(0f, 0f, 200f - i), stage.transform).transform;
                Art.Object("MenuPartArt" + i, part.position, part);
                // The same transforms go into both lists, so the skin module and the animator work
                // on one chain.
                menu.menuSnakeSkinModule.bodyPartsList.Add(part);
                menu.menuSnakeAnimator.bodyPartsParents.Add(part);
            }
        }
    }
}
