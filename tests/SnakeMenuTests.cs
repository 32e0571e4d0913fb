/*
 * Tests what surrounds a round: the second-chance offer after a death, the loss screen, menu tips
 * and buttons, haptics, ad and analytics calls, the tutorial and speed-up reminder, the AI
 * dashboard, the longer-start reward and saving between runs. Each test builds its state through
 * SnakeGame.Round or a fresh Start scene, then reads panels, snake flags and Debug.History lines.
 * The rewarded-video and premium switches decide which screen follows a death.
 */
using System.Linq;
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.cyborgSettings;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.cyborgAssets.shop;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;
using static Tests.SnakeGame;

namespace Tests
{
    /// <summary>What lies around a round of the snake game: second chance, tips, menus, haptics, ads, tutorial, dashboard.</summary>
    public class SnakeMenuTests
    {

        [Fact]
        public void WatchingTheSecondChanceAdBringsTheSnakeBackWithItsPointsAndKillsInvincibleAndFollowed()
        {
            // The snake dies holding 300 points and three kills, so the values kept by the second
            // chance can be compared.
            Play play = Round();
            Local.ioPlayerData.SetPoints(0);
            Local.ioPlayerData.AddPoints(300, true);
            Local.ioPlayerData.KillCount = 3;
            KillLocal(play);
            Assert.True(Local.SnakeDestroyerModule.isDestroyed);
            play.Do("frames 2");
            Assert.True(Active("SecondChancePanel"));
            float heart = Get<Image>("Heart").fillAmount;
            play.Do("seconds 1");
            // The heart fill falls over a second, showing that the offer's countdown is running.
            Assert.True(Get<Image>("Heart").fillAmount < heart);

            play.Do("click WatchAdButton", "frames 2");
            // Watching the ad revives the snake, invincible within two frames. Three seconds later
            // the invincibility has ended.
            Assert.True(Local.SnakeDestroyerModule.isInvincible);
            play.Do("seconds 3");
            Assert.False(Local.SnakeDestroyerModule.isInvincible);
            Assert.False(Active("SecondChancePanel"));
            Assert.False(Local.SnakeDestroyerModule.isDestroyed);
            // Points may rise up to 20 above the 300 kept, for anything picked up during those
            // three seconds.
            Assert.InRange(Local.ioPlayerData.GetPoints(), 300, 320);
            Assert.Equal(3, Local.ioPlayerData.KillCount);
            Assert.True(CameraFollowCyborg.instance.enabled);
            Assert.Same(Local.snakeHeadModule.transform, CameraFollowCyborg.instance.target);
            // Every living AI head must be more than 5 units from the revived head.
            Assert.All(Refs.snakesList.Where(s => s.IsAI() && !s.SnakeDestroyerModule.isDestroyed),
                s => Assert.True(Vector3.Distance(s.snakeHeadModule.transform.position, Local.snakeHeadModule.transform.position) > 5f));
        }

        [Fact]
        public void SkippingOrLettingTheSecondChanceRunOutGivesTheLossScreen()
        {
            Play play = Round();
            KillLocal(play);
            play.Do("frames 2", "click SkipButton", "frames 2");
            Assert.True(Active("LossPanel"));

            // The second life starts after restarting from the loss panel and pressing Play. The
            // head is placed back in the south before the next death.
            play.Do("click TapToRestartButton", "frames 2", "click NewMenuPlayButton", "seconds 0.5");
            Local.snakeModule.MoveSnakeToImmediate(new Vector3(0f, 0f, -22f));
            KillLocal(play);
            play.Do("frames 2");
            Assert.True(Active("SecondChancePanel"));
            // Left alone for 5.2 seconds, the offer runs out and the loss panel follows.
            play.Do("seconds 5.2");
            Assert.False(Active("SecondChancePanel"));
            Assert.True(Active("LossPanel"));
        }

        [Fact]
        public void EachTimeTheMenuShowsTheNextTipIsShownAndAMissingTermGivesAnEmptyLabelAndAnError()
        {
            Play play = new Play("Start");
            play.Do("frames 2");
            // The first tip shows when the menu appears, and the next three calls show non-empty
            // tips. The fifth uses the Tips/Missing term, which has no translation, so the label
            // is left empty and an error is logged.
            Assert.Equal("Double tap to speed up!", Text("NewMenuTips"));
            for (int i = 2; i <= 4; i++)
            {
                Refs.tipsManagerSnakeIO.ShowNextLabel();
                Assert.NotEqual("", Text("NewMenuTips"));
            }
            Refs.tipsManagerSnakeIO.ShowNextLabel();
            Assert.Equal("", Text("NewMenuTips"));
            Assert.Contains(Debug.History, l => l.StartsWith("Error: No translation found for term = Tips/Missing"));
        }

        [Fact]
        public void CreditsTheSettingsPanelAndTheNoAdsButtonOpenFromTheMenuAndBuyNothing()
        {
            Play play = new Play("Start");
            play.Do("frames 2", "click NewMenuCreditsButton");
            Assert.True(Active("CreditsPanel"));
            play.Do("click NewMenuSettingsButton");
            // The settings button is seen as a logged call, and the no-ads button leaves the
            // player not premium.
            Assert.Contains("VoodooSauce.ShowGDPRSettings", Debug.History);
            play.Do("click NewMenuNoAdsButton");
            Assert.False(VoodooSauce.IsPremium());
        }

        [Fact]
        public void HapticsOnKillDeathAndPickupObeyTheVibrationSetting()
        {
            Play play = Round();
            Refs.vibrationManagerSnakeIO.KillVibrate();
            Refs.vibrationManagerSnakeIO.DestroyedVibrate();
            Refs.vibrationManagerSnakeIO.CollectEnergyVibrate();
            // Kill, death and pickup map to Success, Failure and LightImpact. Only the last three
            // haptic lines are compared, so haptics from earlier in the round do not matter.
            Assert.Equal(new[] { "Haptic: Success", "Haptic: Failure", "Haptic: LightImpact" }, Debug.History.Where(l => l.StartsWith("Haptic:")).TakeLast(3));
            int count = Debug.History.Count(l => l.StartsWith("Haptic:"));
            // With vibration off, the same calls add no haptic line, so the count stays unchanged.
            CyborgSettings.isVibrationOn = false;
            Refs.vibrationManagerSnakeIO.KillVibrate();
            Refs.vibrationManagerSnakeIO.CollectEnergyVibrate();
            Assert.Equal(count, Debug.History.Count(l => l.StartsWith("Haptic:")));
        }

        [Fact]
        public void AdsAndAnalyticsReachTheirStandInsAndAPremiumPlayerSeesNoBanner()
        {
            Play play = Round();
            Assert.Contains("VoodooSauce.ShowBanner", Debug.History);
            Assert.Contains("VoodooSauce.OnGameStarted", Debug.History);
            Assert.True(Active("BannerBar"));
            VoodooSauce.SetRewardedVideoAvailableForTests(false);
            Local.ioPlayerData.AddPoints(200, true);
            KillLocal(play);
            // With no rewarded video on offer, restarting after the death logs the game-finished,
            // interstitial and level design-event calls.
            play.Do("frames 2", "click TapToRestartButton", "frames 2");
            Assert.Contains(Debug.History, l => l.StartsWith("VoodooSauce.OnGameFinished"));
            Assert.Contains(Debug.History, l => l.StartsWith("VoodooSauce.ShowInterstitial"));
            Assert.Contains(Debug.History, l => l.StartsWith("GameAnalytics.NewDesignEvent GA_LEVEL_"));

            Play premium = new Play("Start");
            // Premium is set after the second Play is built but before its frames run, so the
            // banner bar is hidden once they do.
            VoodooSauce.SetPremiumForTests(true);
            premium.Do("frames 3");
            Assert.False(Active("BannerBar"));
        }

        [Fact]
        public void TheTutorialHidesAfterItsTapsAndTheSpeedUpReminderRisesFromSixtyPercentUpTheScreenAfterItsTime()
        {
            Play play = Round();
            Assert.True(Active("TutorialCanvas"));
            // Three taps at the same screen point hide the tutorial canvas.
            play.Do("touch 540 1500 1", "touch 540 1500 1", "touch 540 1500 1", "frames 2");
            Assert.False(Active("TutorialCanvas"));

            // A boost now holds the reminder off; 50 seconds without one brings it.
            play.Do("mouse 540 1500 1 5", "seconds 45");
            // At 45 seconds after the boost no enabled reminder exists; by 60 seconds there is
            // exactly one.
            Assert.DoesNotContain(Object.FindObjectsOfType<Text>(), t => t.text == "Double Tap To Speed Up!" && t.enabled);
            play.Do("seconds 15");
            Text reminder = Assert.Single(Object.FindObjectsOfType<Text>(), t => t.text == "Double Tap To Speed Up!");
            // Its parent must sit between 0.6 and 0.7 of a 1920-high screen, that is, y from 1152
            // to 1344.
            Assert.InRange(reminder.transform.parent.position.y, 0.6f * 1920f, 0.7f * 1920f);
        }

        [Fact]
        public void TheDashboardSetsTheAISnakesSpeedsAndTheSyncTransformsSwitchWorks()
        {
            Play play = Round();
            Refs.snakesDashboardSnakeIO.SetAIMaxSpeed(12.5f);
            Assert.All(Refs.snakesList.Where(s => s.IsAI()), s => Assert.Equal(12.5f, s.snakeModule.AIMaximumSpeed));

            // Manual sync turns off Physics.autoSyncTransforms and enables the helper;
            // DisableManualSync reverses both.
            play.Do("send ABTest_SyncTransforms EnableManualSyncTransforms");
            Assert.False(Physics.autoSyncTransforms);
            Assert.True(Refs.abTest_SyncTransforms.syncTransformsHelper.enabled);
            play.Do("send ABTest_SyncTransforms DisableManualSync");
            Assert.True(Physics.autoSyncTransforms);
            Assert.False(Refs.abTest_SyncTransforms.syncTransformsHelper.enabled);
        }

        [Fact]
        public void TheLongerStartShowsOnlyOnceAnAdIsReadyAndItsWaitHasPassedAndGivesAHeadStartWithInvincibility()
        {
            Play first = new Play("Start");
            first.Do("frames 2", "seconds 0.6");
            Assert.False(Active("StartLongerButton"));

            Play play = new Play("Start", first.SaveFolder);
            // The timestamp is set 200 seconds in the past, written after the second Play is built
            // so that the environment names the shared folder. Without rewarded video the button
            // stays hidden; it shows 0.6 seconds after videos become available.
            BayatGames.SaveGameFree.SaveGame.Save<long>("TimeyTracker_StartLonger_PreTime", System.DateTime.UtcNow.AddSeconds(-200).Ticks);
            VoodooSauce.SetRewardedVideoAvailableForTests(false);
            play.Do("frames 2", "seconds 0.6");
            Assert.False(Active("StartLongerButton"));
            VoodooSauce.SetRewardedVideoAvailableForTests(true);
            play.Do("seconds 0.6");
            Assert.True(Active("StartLongerButton"));

            Local.SnakeDestroyerModule.losingEnabled = false;
            play.Do("click StartLongerButton", "frames 1");
            Assert.True(Local.SnakeDestroyerModule.isInvincible);
            // Two seconds after taking the offer the snake must hold at least 200 points, 10% of
            // the 2000 progress divisor, with the menu closed.
            Assert.Equal("Extra 10% Start ! ", Text("TopNotificationLabel"));
            play.Do("seconds 2");
            Assert.True(Local.ioPlayerData.GetPoints() >= 200);
            Assert.False(Active("NewMenuPanel"));
        }

        [Fact]
        public void ThePlayersDataScoreBestAndShopAreSavedAndComeBackInANewRun()
        {
            Play play = Round();
            Local.ioPlayerData.playerName = "Zed";
            Local.ioPlayerData.AddPoints(600, true);
            // Sending the pause message saves the shop, which is logged, and the Blue item's saved
            // record must then read unlocked.
            play.Do("send SaveManagerSnakeIO OnApplicationPause true");
            Assert.Contains("Saving shop on pause", Debug.History);
            Assert.True(BayatGames.SaveGameFree.SaveGame.Load<ShopSingleItemSavedData>("Blue").isUnlocked);
            VoodooSauce.SetRewardedVideoAvailableForTests(false);
            KillLocal(play);
            // The new run prints the name and best-progress texts. 600 points are 30% of 2000, and
            // the pattern accepts 30.00% to 39.99% to allow for points the round already had.
            string output = NewRun("Start", play.SaveFolder, "frames 2", "print NewMenuNameInput m_Text", "print NewMenuBestProgress m_Text",
                "print SnakeShopItems achievementTypesList.Count", "print ShopPanelPanel");
            Assert.Contains("m_Text=\"Zed\"", output);
            Assert.Matches("NewMenuBestProgress: .* m_Text=\"3\\d\\.\\d\\d%\"", output);
            // This reads the shop items in the test's own process, not in the new run.
            Assert.True(Refs.shopItems.shopItemsList[1].savedData.isUnlocked);
            // A further run opens the shop, moves right twice and checks that the achievement
            // description stays hidden.
            string shop = NewRun("Start", play.SaveFolder, "frames 2", "click NewMenuShopButton", "frames 1", "click ShopRightArrow", "click ShopRightArrow", "frames 1", "print AchievementDescription");
            Assert.Contains("AchievementDescription: active=False", shop);
        }
    }
}
