/*
 * Runs the Framework scene's loss flow and scene loading through scripted play steps. The tests
 * check which windows are active, what is logged and which scene is loaded. A loss request shows
 * the second chance window only when a rewarded video is ready, and only once per scene.
 * ThreeWindowsGUIManager.didShowSecondChanceScreen records that offer, and a scene restart clears
 * it. SceneManagerCyborg loads by next index, by name or by reload, and the last test counts the
 * SceneManagerEventsCyborg.WillLoadScene events those loads raise.
 */
using System.Linq;
using Assets.com.cyborgAssets.gui.threeWindows;
using Assets.com.cyborgAssets.sceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The three-window flow and the scene loading helpers.</summary>
    public class FrameworkFlowTests
    {
        [Fact]
        public void SecondChanceIsOfferedOncePerSceneWithAReadyAdShowsLoadingThenTheAdAndForwardsTheReward()
        {
            Play play = new Play("Framework");
            play.Do("frames 1", "send ThreeWindowsCanvas ShowSecondChanceOrLossScreen", "frames 1");
            Assert.True(Active("SecondChanceWindow"));
            // The timer image drains while the window waits. It is about half full after 3
            // seconds, and the next test shows the window giving way to the loss window between
            // 5.9 and 6.1 seconds.
            Image timer = Get<Image>("SecondChanceTimer");
            play.Do("seconds 3");
            Assert.InRange(timer.fillAmount, 0.45f, 0.55f);

            // The score is read before the click because the reward is added during the click.
            long score = Assets.com.cyborgAssets.score.olScore.OLScoreManager.instance.Score;
            play.Do("click WatchAdButton");
            Assert.True(Active("LoadingAdPanel"));
            // The rewarded video call is logged, and the second chance window closes at once.
            Assert.Contains("VoodooSauce.ShowRewardedVideo watched", Debug.History);
            Assert.False(Active("SecondChanceWindow"));
            // The reward adds 10 points to the score.
            Assert.Equal(score + 10, Assets.com.cyborgAssets.score.olScore.OLScoreManager.instance.Score);
            play.Do("seconds 1.3");
            Assert.False(Active("LoadingAdPanel"));

            // A second loss in the same scene goes straight to the loss window, because the offer
            // was already made.
            play.Do("send ThreeWindowsCanvas ShowSecondChanceOrLossScreen");
            Assert.True(Active("LossWindow"));
            Assert.False(Active("SecondChanceWindow"));
        }

        [Fact]
        public void WithoutAReadyAdALossShowsTheLossWindowAndAnUnwatchedTimerEndsInTheLossWindow()
        {
            Play play = new Play("Framework");
            // With no rewarded video ready, the loss skips the second chance and does not mark it
            // as shown.
            VoodooSauce.SetRewardedVideoAvailableForTests(false);
            play.Do("frames 1", "send ThreeWindowsCanvas ShowSecondChanceOrLossScreen", "frames 1");
            Assert.True(Active("LossWindow"));
            Assert.False(ThreeWindowsGUIManager.didShowSecondChanceScreen);

            // The flag stayed false, so once a video is ready the next loss still offers the
            // second chance.
            VoodooSauce.SetRewardedVideoAvailableForTests(true);
            play.Do("send ThreeWindowsCanvas ShowSecondChanceOrLossScreen", "seconds 5.9");
            Assert.True(Active("SecondChanceWindow"));
            // Left unwatched, the window times out and the loss window replaces it.
            play.Do("seconds 0.2");
            Assert.True(Active("LossWindow"));
            Assert.False(Active("SecondChanceWindow"));
        }

        [Fact]
        public void PlayButtonShowsTheLoadingPanelForItsMinimumTimeAndRestartsTheScene()
        {
            Play play = new Play("Framework");
            play.Do("frames 1");
            // Sets didShowSecondChanceScreen so the reload can be seen clearing it.
            ThreeWindowsGUIManager.instance.ShowSecondChanceScreen();
            GameObject oldCoin = GameObject.Find("Coin");
            play.Do("send ThreeWindowsCanvas ShowLossScreen", "click RetryButton");
            Assert.True(Active("LoadingMinTimePanel"));
            play.Do("frames 1");
            // Unity's == reports a destroyed object as null. The coin from before the click is
            // gone, which shows the scene restarted.
            Assert.True(oldCoin == null);
            Assert.False(ThreeWindowsGUIManager.didShowSecondChanceScreen);
            // The loading panel outlives the reload. It stays up for at least 2.9 more seconds and
            // is gone 0.2 seconds later.
            play.Do("seconds 2.9");
            Assert.True(Active("LoadingMinTimePanel"));
            play.Do("seconds 0.2");
            Assert.False(Active("LoadingMinTimePanel"));
        }

        [Fact]
        public void SceneManagerCyborgLoadsNextSameOrNamedScenesAfterADelayWithTheWillLoadEvent()
        {
            Play play = new Play("Framework");
            int willLoad = 0;
            System.Action count = () => willLoad++;
            // WillLoadScene is static and outlives scene loads, so the handler is removed in
            // finally to keep it from counting loads in other tests.
            SceneManagerEventsCyborg.WillLoadScene += count;
            try
            {
                play.Do("frames 1", "send SceneManagerCyborg LoadNextIndex", "frames 1");
                Assert.Equal(SceneManager.GetActiveScene().buildIndex, UnityStandIn.BuildSettings.IndexOf("Framework") + 1);
                SceneManagerCyborg.LoadScene("Framework");
                play.Do("frames 1");
                Assert.Equal("Framework", SceneManager.GetActiveScene().name);
                SceneManagerCyborg.ReloadActiveScene();
                play.Do("frames 1");
                // Each of the three immediate loads raised WillLoadScene exactly once.
                Assert.Equal(3, willLoad);

                // The second argument delays the load by 1 second: the active scene is unchanged
                // at 0.9 seconds and switched by 1.1 seconds.
                SceneManagerCyborg.LoadScene(UnityStandIn.BuildSettings.IndexOf("CameraPivots"), 1f);
                play.Do("seconds 0.9");
                Assert.Equal("Framework", SceneManager.GetActiveScene().name);
                play.Do("seconds 0.2");
                Assert.Equal("CameraPivots", SceneManager.GetActiveScene().name);
                // The count is still 3, so the delayed load raised no WillLoadScene event.
                Assert.Equal(3, willLoad);
            }
            finally
            {
                SceneManagerEventsCyborg.WillLoadScene -= count;
            }
        }
    }
}
