/*
 * Checks the framework's one-method screens in the Framework scene: the OK modal, the top
 * notification, the score-up pop-ups, the OneMethodVFX tweens, and the credits and loss screens.
 * Each screen is shown by a message, a click or a direct call. The tests read the result through
 * object activity, label text, transforms and the log, stepping time to just before and just after
 * each screen's end. Screen points follow a 1080 by 1920 view, so the centre is (540, 960).
 */
using System.Linq;
using System.Threading;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.winLoss;
using Assets.com.cyborgAssets.sceneManagement;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The framework's one-method screens, in its example scene.</summary>
    public class FrameworkScreensTests
    {
        [Fact]
        public void ModalOKShowsTitleTextIconAndCountdownRunsItsActionAndHidesAfterItsTime()
        {
            Play play = new Play("Framework");
            play.Do("frames 1", "send ModalOK TestShowGUINoCountDown");
            Assert.True(Active("ModalOKCanvas"));
            Assert.Equal("Starting In...", Text("ModalTitle"));
            Assert.Equal("descriptionnnnnn", Text("ModalDescription"));
            Assert.Equal("defaultIcon", Get<Image>("ModalIcon").sprite.name);
            // Without a countdown, the countdown label is disabled. The OK button runs the custom
            // action, which writes to the log.
            Assert.False(Get<Text>("ModalCountDown").enabled);
            play.Do("click ModalOKButton");
            Assert.Equal("ok custom action", Debug.History.Last());

            play.Do("send ModalOK TestShowGUIWithCountDown", "seconds 2.5");
            Assert.True(Get<Text>("ModalCountDown").enabled);
            // 2.5 seconds into the countdown, the label reads 8.
            Assert.Equal("8", Text("ModalCountDown"));
            // The modal is still up at 19.5 seconds and gone by 20.5 seconds.
            play.Do("seconds 17");
            Assert.True(Active("ModalOKCanvas"));
            play.Do("seconds 1");
            Assert.False(Active("ModalOKCanvas"));
        }

        [Fact]
        public void TopNotificationShowsItsTextAndIconThenHidesItself()
        {
            Play play = new Play("Framework");
            play.Do("frames 1", "send TopNotification TestShowNotification", "frames 3");
            Assert.True(Active("TopNotificationCanvas"));
            Assert.Equal("Hey there", Text("TopNotificationLabel"));
            Assert.Equal("defaultToastIcon", Get<Image>("TopNotificationIcon").sprite.name);
            // A scale above one, three frames in, shows the pop-in animation running.
            Assert.True(Get<Transform>("TopNotificationPanel").localScale.x > 1f);
            play.Do("seconds 1.6");
            // Within 1.6 seconds more, the notification hides itself and leaves the panel at scale
            // one for the next show.
            Assert.False(Active("TopNotificationCanvas"));
            Assert.Equal(Vector3.one, Get<Transform>("TopNotificationPanel").localScale);
        }

        [Fact]
        public void ScoreUpPopUpsRiseFromAWorldAndAViewportPointThenGoBackToThePoolAndTheCanvasOutlivesASceneLoad()
        {
            Play play = new Play("Framework");
            // With player physics off, no coin pop-up takes a module from the pool.
            Get<Rigidbody2D>("Player").simulated = false;
            play.Do("frames 1");
            OneMethodGUIScoreUpCanvas canvas = OneMethodGUIScoreUpCanvas.instance;
            canvas.ShowScoreUp(new Vector3(1f, 1f, 0f), "Kill", "+1", false);
            // GetActiveScoreUpModule is read right after each show to get the module that show
            // used.
            OneMethodGuiScoreUpModule first = canvas.GetActiveScoreUpModule();
            canvas.ShowScoreUpViewPort(new Vector3(0.5f, 0.5f, 10f), "Eat", "+5", new Vector3(0f, 1f, 0f), 0.4f, 0.2f, false);
            OneMethodGuiScoreUpModule second = canvas.GetActiveScoreUpModule();
            canvas.ShowScoreUpViewPort(new Vector3(0.5f, 0.25f, 0f), "Hi", "+2");
            OneMethodGuiScoreUpModule third = canvas.GetActiveScoreUpModule();
            // Viewport (0.5, 0.25) becomes screen (0.5 × 1080, 0.25 × 1920) = (540, 480). The z
            // comes out as 10 even though 0 was passed.
            Assert.Equal(new Vector3(540f, 480f, 10f), third.rectTransformMine.position);
            Assert.NotSame(first, second);
            Vector3 start = first.rectTransformMine.position;
            // A pop-up for a world point starts at the camera's screen projection of that point.
            Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(1f, 1f, 0f)), start);
            Assert.True(first.scoreLabel.enabled);
            Assert.Equal("+5", second.scoreValueLabel.text);

            play.Do("seconds 0.4");
            // After 0.4 seconds the world pop-up has risen one world unit, to the projection of
            // (1, 2, 0). The viewport pop-up has risen 192 pixels above the centre line at 960.
            Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(1f, 2f, 0f)).y, first.rectTransformMine.position.y, 1);
            Assert.Equal(960f + 192f, second.rectTransformMine.position.y, 1);
            play.Do("seconds 0.5");
            // After 0.9 seconds in all, both pop-ups have hidden their labels.
            Assert.False(first.scoreLabel.enabled);
            Assert.False(second.scoreValueLabel.enabled);
            play.Do("seconds 0.7");
            // After 1.6 seconds, the third pop-up, shown with default arguments, has risen 96
            // pixels from 480.
            Near(new Vector3(540f, 576f, 10f), third.rectTransformMine.position);

            // The canvas survives a scene load. Loading Framework again leaves exactly one canvas,
            // the scene's ScoreUpCanvas.
            play.Do("load CameraPivots", "frames 1");
            Assert.True(OneMethodGUIScoreUpCanvas.instance != null);
            play.Do("load Framework", "frames 1");
            Assert.Same(Get<OneMethodGUIScoreUpCanvas>("ScoreUpCanvas"), Assert.Single(Object.FindObjectsOfType<OneMethodGUIScoreUpCanvas>()));
        }

        [Fact]
        public void OneMethodVFXEndsLoopingTweensMovesPunchesAndMovesBackAndPopsWindowsInAndOut()
        {
            Play play = new Play("Framework");
            OneMethodVFX vfx = Get<OneMethodVFX>("VFXCanvas");
            Transform target = Get<Transform>("VFXPunchTarget");
            bool middle = false, end = false;
            // SetLoops(-1) loops the rotation forever, so it is still running when the move is
            // called.
            target.DORotate(new Vector3(0f, 0f, 90f), 1f).SetLoops(-1);
            // The call runs on a background thread so that Join can give up after 5 seconds if the
            // call never returns, rather than hanging the test run.
            Thread call = new Thread(() => vfx.MovePunchScaleAndMove(target, new Vector3(2f, 0f, 0f), new Vector3(4f, 0f, 0f), () => middle = true, () => end = true)) { IsBackground = true };
            call.Start();
            Assert.True(call.Join(5000));
            play.Do("seconds 0.5");
            // The first move reaches (2, 0, 0) by 0.5 seconds. The middle callback fires by 0.75
            // seconds, and the end callback only later.
            Near(new Vector3(2f, 0f, 0f), target.position);
            play.Do("seconds 0.25");
            Assert.True(middle);
            Assert.False(end);
            play.Do("seconds 1");
            // By 1.75 seconds the end callback has run, the target is at (4, 0, 0), and its scale
            // is back to one after the punch.
            Assert.True(end);
            Near(new Vector3(4f, 0f, 0f), target.position);
            Assert.Equal(Vector3.one, target.localScale);

            play.Do("send VFXCanvas EditorTestScaleToScreenCenter", "seconds 2");
            // The editor test moves VFXTarget to (100, 100, 0) and writes a non-empty label.
            Near(new Vector3(100f, 100f, 0f), Get<Transform>("VFXTarget").position);
            Assert.NotEqual("", Text("VFXLabel"));

            Transform window = Get<Transform>("CreditsPanel");
            // Showing by scale activates the window and overshoots past scale one.
            OneMethodVFX.ShowObjectByScale(window, true);
            play.Do("frames 5");
            Assert.True(window.gameObject.activeSelf);
            Assert.True(window.localScale.x > 1f);
            OneMethodVFX.HideObjectByScale(window, true);
            play.Do("frames 5");
            // Hiding keeps the window active while it shrinks. It then deactivates the window and
            // restores scale one for the next show.
            Assert.True(window.gameObject.activeSelf);
            play.Do("seconds 0.3");
            Assert.False(window.gameObject.activeSelf);
            Assert.Equal(Vector3.one, window.localScale);
        }

        [Fact]
        public void CreditsAndLossScreensShowForTheirTimeAndTapToRestartRestarts()
        {
            Play play = new Play("Framework");
            // ShowGUI 2 keeps the credits up for 2 seconds: up at 1.9 seconds, gone at 2.1.
            play.Do("frames 1", "send CreditsCanvas ShowGUI 2", "seconds 1.9");
            Assert.True(Active("CreditsPanel"));
            play.Do("seconds 0.2");
            Assert.False(Active("CreditsPanel"));
            // Given no time, the credits stay up until HideGUI.
            play.Do("send CreditsCanvas ShowGUI", "seconds 30");
            Assert.True(Active("CreditsPanel"));
            play.Do("send CreditsCanvas HideGUI");
            Assert.False(Active("CreditsPanel"));

            // The loss screen gets a 5 second time, two labels and the scene reload as its tap
            // action.
            OMGuiLossScreenTapToRestart.instance.ShowGUI(5f, "You lost", "Tap to restart", SceneManagerCyborg.ReloadActiveScene);
            Assert.Equal("You lost", Text("LossProgressLabel"));
            Assert.Equal("Tap to restart", Text("LossTapLabel"));
            GameObject coinBefore = GameObject.Find("Coin");
            play.Do("seconds 1", "click TapToRestartButton", "frames 1");
            // The tap reloaded Framework: the old coin is destroyed and a new one exists.
            Assert.True(coinBefore == null);
            Assert.NotNull(GameObject.Find("Coin"));
            Assert.Equal("Framework", SceneManager.GetActiveScene().name);
            // About 5.1 seconds after the loss screen was shown, its panel is inactive.
            play.Do("seconds 4.1");
            Assert.False(Active("LossScreenPanel"));
        }
    }
}
