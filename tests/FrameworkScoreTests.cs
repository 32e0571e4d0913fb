/*
 * Plays the Framework scene, in which the player falls through coins, and checks the OL score set
 * through its managers and labels. OLScoreManager.instance holds the score and high score,
 * OLScoreStreakManager.instance holds the streak, and the labels count up to their values. Coins
 * add points with a sound and particles, and they come back on a level reset. Two tests first turn
 * off the player's physics so that no coin changes the score they set. The high score test carries
 * its save folder into a fresh run to check loading and the new high score effects.
 */
using System.IO;
using System.Linq;
using Assets.com.cyborgAssets.events;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.cyborgAssets.sfx.clairSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The OL score set: score, high score, streaks, coins, and the trigger message, with the falling player.</summary>
    public class FrameworkScoreTests
    {
        [Fact]
        public void CoinsAddTheirPointsWithSoundAndParticlesHideAndComeBackOnResetLevelState()
        {
            Play play = new Play("Framework");
            // A second manager with isSingleton off leaves the static instance, that the coins score on, alone.
            GameObject other = new GameObject("OtherScoreManager");
            // The object is inactive while the component is added, so isSingleton is already false
            // when the component first wakes on SetActive(true).
            other.SetActive(false);
            other.AddComponent<OLScoreManager>().isSingleton = false;
            other.SetActive(true);
            play.Do("seconds 0.7");
            Assert.Same(Get<OLScoreManager>("OLScoreManager"), OLScoreManager.instance);
            Assert.False(Active("Coin"));
            // The first coin, reached within 0.7 seconds, is worth 5. Its sound plays from the
            // shared pool, and its star burst sits at the origin.
            Assert.Equal(5, OLScoreManager.instance.Score);
            Assert.Contains(ClaireSFX.instance.audioSourcesPool, s => s.isPlaying && s.clip.name == "CoinSound");
            ParticleSystem burst = Object.FindObjectsOfType<ParticleSystem>().First(p => p.name == "StarParticles(Clone)");
            Assert.True(burst.particleCount > 0);
            Near(Vector3.zero, burst.transform.position);

            // The streak coins give 3 times the streak: 3 x 2, then 3 x 3.
            play.Do("seconds 1");
            Assert.False(Active("StreakCoin1"));
            Assert.False(Active("StreakCoin2"));
            // 5 + 6 + 9 = 20 after both streak coins. The streak is now 3, and the second pop-up
            // shows X9.
            Assert.Equal(20, OLScoreManager.instance.Score);
            Assert.Equal(3, OLScoreStreakManager.instance.streak);
            Assert.Equal("X9", UnityStandIn.EngineLoop.FindAny("ScoreUpValue2").GetComponent<Text>().text);
            play.Do("seconds 1");
            // The labels count up, so they read 20 only a second later. The high score follows the
            // score.
            Assert.Equal("20", Get<Text>("ScoreLabel").text);
            Assert.Equal("20", Get<Text>("HighScoreLabel").text);

            // ResetLevelButton restores the coins and resets the streak to 1, the score label to 0
            // and the streak bar to empty.
            play.Do("click ResetLevelButton", "frames 1");
            Assert.True(Active("Coin"));
            Assert.True(Active("StreakCoin1"));
            Assert.Equal(1, OLScoreStreakManager.instance.streak);
            Assert.Equal("0", Get<Text>("ScoreLabel").text);
            Assert.Equal(0f, Get<Image>("StreakBar").fillAmount);
        }

        [Fact]
        public void StreaksTimeOutWhileTheirBarDrains()
        {
            Play play = new Play("Framework");
            // With physics off, the player never reaches a coin.
            Get<Rigidbody2D>("Player").simulated = false;
            play.Do("frames 1");
            // AddStreak returns the new streak, counting up from 1.
            Assert.Equal(2, OLScoreStreakManager.instance.AddStreak());
            play.Do("seconds 1.5");
            // The bar is about half full 1.5 seconds after a streak, so a streak lasts about 3
            // seconds.
            Assert.InRange(Get<Image>("StreakBar").fillAmount, 0.45f, 0.55f);
            // Adding again restarts the timer: 2.9 seconds later the streak is still 3, and 0.2
            // seconds after that it falls back to 1.
            Assert.Equal(3, OLScoreStreakManager.instance.AddStreak());
            play.Do("seconds 2.9");
            Assert.Equal(3, OLScoreStreakManager.instance.streak);
            play.Do("seconds 0.2");
            Assert.Equal(1, OLScoreStreakManager.instance.streak);
        }

        [Fact]
        public void ScoreLabelsCountUpAndShortenLargeScoresWithKMBT()
        {
            Play play = new Play("Framework");
            Get<Rigidbody2D>("Player").simulated = false;
            play.Do("frames 1");
            OLScoreManager.instance.SetScore(1500);
            play.Do("seconds 0.5");
            // Partway through the count up, the label reads between 1.0K and just under 1.5K.
            Assert.Matches(@"^1\.[0-4]\d*K$", Get<Text>("ScoreLabel").text);
            play.Do("seconds 0.6");
            Assert.Equal("1.5K", Get<Text>("ScoreLabel").text);
            // Adding 2,500,000 to 1,500 gives 2,501,500, which shows with one decimal as 2.5M; the
            // high score label shows the same value.
            OLScoreManager.instance.AddPoints(2500000);
            play.Do("seconds 1.1");
            Assert.Equal("2.5M", Get<Text>("ScoreLabel").text);
            Assert.Equal("2.5M", Get<Text>("HighScoreLabel").text);
            // Three trillion shows as 3T, with no trailing .0, within one frame.
            OLScoreManager.instance.SetScore(3000000000000);
            play.Do("frames 1");
            Assert.Equal("3T", Get<Text>("ScoreLabel").text);
        }

        [Fact]
        public void TheHighScoreIsSavedAndANewRunThatBeatsItPlaysTheSoundVibratesAndNotifies()
        {
            Play play = new Play("Framework");
            // Two seconds of play collect the coins' 20 points, which are saved as the high score.
            // No vibration has happened yet.
            play.Do("seconds 2", "send OLScoreManager SaveAllData");
            Assert.Equal(20, OLScoreManager.instance.Highscore);
            Assert.DoesNotContain("Handheld.Vibrate", Debug.History);
            // The restarted scene's manager loads the saved high score.
            play.Do("click PlayButton", "frames 3");
            Assert.Equal(20, OLScoreManager.instance.Highscore);

            // A new run on the same save folder prints the high score label before and after its
            // first frame. It then loses, watches the ad and waits.
            string output = NewRun("Framework", play.SaveFolder,
                "print HighScoreLabel m_Text", "frames 1", "print HighScoreLabel m_Text",
                "send ThreeWindowsCanvas ShowSecondChanceOrLossScreen", "click WatchAdButton", "seconds 1.3",
                "print HighscoreSound isPlaying", "print TopNotificationLabel m_Text", "print TopNotificationCanvas");
            string[] lines = output.Split('\n');
            // The second HighScoreLabel print, taken after one frame, shows the saved 20.
            Assert.Contains("HighScoreLabel: active=True position=(0, 0, 0) m_Text=\"20\"", lines.Where(l => l.StartsWith("HighScoreLabel")).ElementAt(1));
            // Beating the saved high score vibrates, plays HighscoreSound and shows the New
            // Highscore notification.
            Assert.Contains("Handheld.Vibrate", output);
            Assert.Contains("isPlaying=True", output);
            Assert.Contains("m_Text=\"New Highscore !\"", output);
            Assert.Contains("TopNotificationCanvas: active=True", output);
        }

        [Fact]
        public void TheTriggerMessageShowsWhenThePlayerEntersOnItsPlatformOnly()
        {
            Play play = new Play("Framework");
            play.Do("frames 1");
            // Only MessageZone is active on this platform. The Android-only zone is off and never
            // logs.
            Assert.False(Active("AndroidMessageZone"));
            Assert.True(Active("MessageZone"));
            // By 2.2 seconds the falling player has entered the zone, which writes its message and
            // deactivates itself.
            play.Do("seconds 2.2");
            Assert.Equal("Watch out below", Get<Text>("ConsoleLabel").text);
            Assert.False(Active("MessageZone"));
            Assert.DoesNotContain(Debug.History, l => l.Contains("Android only"));
        }
    }
}
