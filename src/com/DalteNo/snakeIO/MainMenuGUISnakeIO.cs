/*
 * Drives the snake game's main menu. Start hides the loading screen, shows the best saved progress
 * and the player's name, and shows the VoodooSauce cross-promo, GDPR and banner ads. While the
 * menu is enabled, a 0.5 second timer calls CheckRewardedAdUpdate, which shows the longer-start
 * button only when a rewarded ad is ready and the tracked wait has passed. Both start buttons end
 * in StartButtonActions, which shows the in-game GUI and starts play through ManagersRefs, behind
 * a countdown only while the static startWasPressed is still false.
 */
using System;
using Assets.com.cyborg3dParty.offscreenIndicator;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.cyborgAssets.shop;
using Assets.com.cyborgAssets.time.timeyTrackerSystem;
using Assets.com.cyborgAssets.utils.strings;
using Assets.com.DalteNo.snakeIO.energy;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.managers.voodoo;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine.UI;

namespace Assets.com.DalteNo.snakeIO
{
    public class MainMenuGUISnakeIO : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Set in Awake only when isSimpleSingleton is true; otherwise it keeps whatever another
        /// instance assigned, or null.
        /// </summary>
        public static MainMenuGUISnakeIO instance = null;
        /// <summary>
        /// Static, so it outlives this component; once StartButtonActions sets it, nothing here
        /// clears it and every later start skips the countdown.
        /// </summary>
        public static bool startWasPressed = false;

        /// <summary>
        /// Inspector-assigned menu used by StartLongerButtonActions and the achievement tips hooks;
        /// Start and the shop flow go through OMGuiSnakeIOMainMenu.instance instead, which the GUI
        /// A/B test can point at another menu object.
        /// </summary>
        public OMGuiSnakeIOMainMenu oMGuiSnakeIOMainMenu;

        public UnityEngine.GameObject startLongerButton;

        public bool disableLoadingScreenOnEnable = true;

        /// <summary>
        /// Seconds passed to TimeyTracker.HasTimePassed under START_LONGER_AFTER_ID on each
        /// OnEnable; until that check passes, the longer-start button stays hidden even when an ad
        /// is ready.
        /// </summary>
        [UnityEngine.Header("Show start longer after")]
        public float START_LONGER_ONLY_SHOW_AFTER_SECONDS = 120f;
        public string START_LONGER_AFTER_ID = "StartLonger_PreTime";
        /// <summary>
        /// Overwritten on every OnEnable; set to true when no TimeyTracker exists.
        /// </summary>
        [UnityEngine.Header("Public for debug")]
        public bool startLongerEnoughTimePassed = true;

        //--- countdown actions

        [UnityEngine.Header("Depricated but still used")]
        public float countdownDuration;
        /// <summary>
        /// Read only when the countdown timer fires, so a change made during the countdown still
        /// takes effect.
        /// </summary>
        public bool hideTutorialOnCountdownEnd;

        /// <summary>
        /// Fires the first-press countdown; it is cancelled before each new registration so only
        /// one is pending.
        /// </summary>
        Timer countdownTimer;

        bool isCustomDimensionSet = false;
        /// <summary>
        /// Setting any value only raises isCustomDimensionSet and drops the value itself; reads
        /// always return the fixed text below.
        /// </summary>
        public string AICustomDimension
        {
            get
            {
                return "noGetter";
            }
            set
            {
                isCustomDimensionSet = true;
            }
        }

        //--- events

        //-------
        public static event Action StartButtonWasPressed;
        /// <summary>
        /// The null check covers the case with no subscribers, where invoking the event would
        /// throw.
        /// </summary>
        [EditorButton]
        void LaunchStartButtonWasPressed()
        {
            if (StartButtonWasPressed != null)
            {
                StartButtonWasPressed();
            }
        }
        //----

        //-------------------------------------------------------------------------------------------------
        public bool isSimpleSingleton = true;

        /// <summary>
        /// Registers the static instance during Awake, before any Start runs, so other components
        /// can reach the menu from their own Start.
        /// </summary>
        void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }
        }

        /// <summary>
        /// Lets OnEnable skip the ad calls on the first enable, which Unity runs before Start,
        /// because Start makes the same calls itself.
        /// </summary>
        bool startWasCalled = false;

        // Start is called before the first frame update
        void Start()
        {
            OneMethodGUILoadingCanvas.instance.HideGUI();

            //-----------------
            OLScoreManager.instance.LoadAllData(true);

            // A single 0-to-1 ratio feeds both the formatted percentage label and the slider,
            // which takes it unchanged.
            float bestRatio0To1 = ManagersRefs.instance.progressAndScoreManager.GetBestRatio();

            string progressText = StringFormatterCyborg.GetPercentage_DD_FF(bestRatio0To1);

            OMGuiSnakeIOMainMenu.instance.bestProgressValueLabel.text = progressText;
            OMGuiSnakeIOMainMenu.instance.progressSlider.value = bestRatio0To1;


            //-----------------

            SnakeRefsCore player = ManagersRefs.instance.localPlayer;

            // Shows the saved name in the input field; SetPlayerName writes edits back to the same
            // player data.
            string playerName = player.ioPlayerData.playerName;

            OMGuiSnakeIOMainMenu.instance.playerNameInputField.text = playerName;

            //-------------------

            CheckRewardedAdUpdate();

            //-----
            VoodooSauce.ShowCrossPromo(null, null);
            VoodooSauce.ShowGDPRBanner();


            VoodooSauceManagerSnakeIO.ShowBanner();
            //-----

            startWasCalled = true;
        }

        Timer checkRewardedAdAvailableTimer;

        /// <summary>
        /// Runs on every enable of the menu, including the first one before Start, so each other
        /// singleton is null-checked.
        /// </summary>
        void OnEnable()
        {
            if (OneMethodGUILoadingCanvas.instance != null)
            {
                OneMethodGUILoadingCanvas.instance.HideGUI();
            }

            if (ManagersRefs.instance != null)
            {
                ManagersRefs.instance.scoreBoardManagerSnakeIO.enableOffscreenIndicator = false;
            }

            if (OffScreenIndicatorCyborg.instance != null)
            {
                OffScreenIndicatorCyborg.instance.Hide();
            }


            // Cancelling first means re-enabling the menu never leaves two polling timers calling
            // CheckRewardedAdUpdate.
            Timer.Cancel(checkRewardedAdAvailableTimer);
            checkRewardedAdAvailableTimer = Timer.Register(0.5f, CheckRewardedAdUpdate, null, true, true, this);
            //-----
            TimeyTracker timeyTracker = TimeyTracker.instance;
            if (timeyTracker != null)
            {
                // Decides once per enable whether the longer-start button may appear, and
                // CheckRewardedAdUpdate combines this with ad availability; the tracker's data is
                // saved right after the check.
                if (timeyTracker.HasTimePassed(START_LONGER_AFTER_ID, START_LONGER_ONLY_SHOW_AFTER_SECONDS) == true)
                {
                    startLongerEnoughTimePassed = true;
                }
                else
                {
                    startLongerEnoughTimePassed = false;
                    UnityEngine.Debug.Log("Hiding start longer - not enough time passed");
                }

                timeyTracker.SaveAllData();
            }
            else
            {
                startLongerEnoughTimePassed = true;
            }
            //-----

            if (startWasCalled == true)
            {
                //-----
                VoodooSauce.ShowCrossPromo(null, null);
                VoodooSauce.ShowGDPRBanner();

                VoodooSauceManagerSnakeIO.ShowBanner();

                // When VoodooSauce reports premium, the banner ad's black bar GUI is hidden.
                if (VoodooSauce.IsPremium() == true)
                {
                    if (OMGUI_SnakeIO_BannerAdBlackBar.instance != null)
                    {
                        OMGUI_SnakeIO_BannerAdBlackBar.instance.HideGUI();
                    }
                }
            }
        }

        public void ShowCredits()
        {
            OMGuiCredits.instance.ShowGUI();
        }

        public void ShowVoodooSettingsPanel()
        {
            OMGUI_SnakeIO_VoodooSettingsPanel.instance.ShowGUI();
        }

        /// <summary>
        /// OnEnable registers polling again and, once Start has run, shows the cross-promo again.
        /// </summary>
        void OnDisable()
        {
            Timer.Cancel(checkRewardedAdAvailableTimer);

            VoodooSauce.HideCrossPromo();
        }

        //------
        void CheckRewardedAdUpdate()
        {
            if (ManagersRefs.instance == null)
            {
                return;
            }

            bool adAvailable = ManagersRefs.instance.voodooSauceManagerSnakeIO.IsRewardedAdAvailable();

            // Both conditions must hold; for example, an ad that is ready 60 seconds into a 120
            // second wait still leaves the button hidden.
            if (adAvailable && startLongerEnoughTimePassed == true)
            {
                startLongerButton.SetActive(true);
            }
            else
            {
                startLongerButton.SetActive(false);
            }
        }

        //-------------------- actions - start game

        public void StartButtonActions()
        {
            // Turns the indicator on for gameplay; OnEnable turns it off again when the menu
            // shows.
            ManagersRefs.instance.scoreBoardManagerSnakeIO.enableOffscreenIndicator = true;

            //----------- stuff

            ManagersRefs.instance.disableTutorialAtTapX.ResetTapCountAndEnable();

            // The tap counter is reset before the tutorial canvas appears, so it counts from zero
            // for this round.
            ManagersRefs.instance.tutorialCanvas.gameObject.SetActive(true);

            //-------
            OneMethodGUILevelProgressBar.instance.ShowGUI();
            OMGUI_SnakeIO_InGameScoreBoard.instance.ShowGUI();

            //-------
            ManagersRefs.instance.menuSnakeManager.HideMenuSnakeActions();

            SnakeRefsCore player = ManagersRefs.instance.localPlayer;

            AnalyticsManagerSnakeIO.LogGameStartVoodoo();

            //----------------
            VoodooSauceManagerSnakeIO.OnGameStarted();
            //-------
            if (startWasPressed == true)
            {
                player.SnakeDestroyerModule.LocalPlayerPlayButtonActions();
                ManagersRefs.instance.gameManagerSnakeIO.LaunchStartGamePlay();
            }
            else
            {
                // First press only: tap counting stays off during the countdown, and play starts
                // when countdownTimer fires after countdownDuration seconds.
                ManagersRefs.instance.disableTutorialAtTapX.enabled = false;
                OMGUI_SnakeIO_Countdown.instance.ShowGUI(countdownDuration, "Ready?");

                Timer.Cancel(countdownTimer);
                countdownTimer = Timer.Register(countdownDuration, () =>
                {
                    // At the countdown's end either the tutorial is hidden, or tap counting is
                    // turned back on after being paused for the countdown.
                    if (hideTutorialOnCountdownEnd == true)
                    {
                        ManagersRefs.instance.tutorialCanvas.gameObject.SetActive(false);
                    }
                    else
                    {
                        ManagersRefs.instance.disableTutorialAtTapX.enabled = true;
                    }

                    player.SnakeDestroyerModule.LocalPlayerPlayButtonActions();
                    ManagersRefs.instance.gameManagerSnakeIO.LaunchStartGamePlay();
                }, null, false, false, this);
            }

            // Set after the branch, so it is still false while the first press picks the countdown
            // path; the event is raised at once, before any countdown ends.
            startWasPressed = true;

            LaunchStartButtonWasPressed();
        }

        /// <summary>
        /// Hides the menu, then starts the game in every outcome: a fully watched rewarded ad also
        /// runs the longer-start actions, a cancelled ad shows a notification first, and with no ad
        /// ready the game starts normally.
        /// </summary>
        [EditorButton]
        public void StartLongerButtonActions()
        {
            oMGuiSnakeIOMainMenu.HideGUI();

            ManagersRefs refs = ManagersRefs.instance;

            if (refs.voodooSauceManagerSnakeIO.IsRewardedAdAvailable() == true)
            {
                //--- voodoo - ad shown - will try start game
                refs.voodooSauceManagerSnakeIO.ShowRewardedVideo((playerFinishedAd) =>
                {
                    if (playerFinishedAd == true)
                    {
                        StartButtonActions();

                        // Runs after StartButtonActions, so gameplay setup, or the first-press
                        // countdown, is already under way.
                        ManagersRefs.instance.longerStartManager.StartLongerActoins();
                    }
                    else
                    {
                        //--- vid was cancelled - notification - will try start game
                        OneMethodGUITopNotification.instance.ShowNotificationDefaultDuration(OneMethodGUITopNotification.instance.emptySprite, "Ad was cancelled ");
                        StartButtonActions();
                    }
                });
            }
            else
            {
                StartButtonActions();
            }


        }

        //-------------------- actions - shop

        public void ShowShopButtonActions()
        {
            // The shop receives a close callback that restores this menu and the menu snake hidden
            // here.
            OMGuiSnakeIOMainMenu.instance.HideGUI();

            ManagersRefs.instance.menuSnakeManager.ShopActions();

            ManagersRefs.instance.shopItems.HideShopButtonNotification();

            OMGUI_ShopItems.instance.ShowGUI
            (
                () =>
                {
                    OMGuiSnakeIOMainMenu.instance.ShowGUI();
                    ManagersRefs.instance.menuSnakeManager.ShowMenuSnakeActions();
                }
            );
        }

        //-------------------- player name

        public void SetPlayerName(string newName)
        {
            SnakeRefsCore player = ManagersRefs.instance.localPlayer;

            player.ioPlayerData.playerName = newName;
        }

        /// <summary>
        /// The tips label is hidden while an achievement panel shows and is restored by
        /// OnHidedAchievementGUI; both use the inspector menu field.
        /// </summary>
        public void OnShowedAchievementGUI()
        {
            oMGuiSnakeIOMainMenu.tipsLabel.gameObject.SetActive(false);
        }

        public void OnHidedAchievementGUI()
        {
            oMGuiSnakeIOMainMenu.tipsLabel.gameObject.SetActive(true);
        }

        //-------------
    }
}
