using Assets.com.cyborgAssets;
using Assets.com.cyborgAssets.events;
using Assets.com.cyborgAssets.gui;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.core;
using Assets.com.cyborgAssets.gui.oneMethod.windows;
using Assets.com.cyborgAssets.gui.oneMethod.winLoss;
using Assets.com.cyborgAssets.gui.threeWindows;
using Assets.com.cyborgAssets.input;
using Assets.com.cyborgAssets.ioGames.nameGenerators.nameFromList;
using Assets.com.cyborgAssets.particles.Utils;
using Assets.com.cyborgAssets.sceneManagement;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.cyborgAssets.score.olScore.coins;
using Assets.com.cyborgAssets.score.olScore.gui;
using Assets.com.cyborgAssets.sfx;
using Assets.com.cyborgAssets.sfx.Editor;
using Assets.com.cyborgAssets.sfx.clairSystem;
using Assets.com.cyborgAssets.sfx.sfxCollections;
using Assets.com.cyborgAssets.tweens;
using Assets.com.cyborgAssets.vfx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;

namespace Player.Scenes
{
    /// <summary>
    /// The framework's example scene: the three-window flow, the OL score set with coins and a
    /// falling player, the one-method screens, sounds, particles, scene loading and the UI helpers.
    /// </summary>
    public static class FrameworkScene
    {
        public static void Build()
        {
            // Order: BuildScreens makes the top notification that the score manager is set to show
            // on a highscore. BuildThreeWindows runs before the score manager exists, which its
            // reward listener allows for.
            Art.MainCamera(new Vector3(0f, 0f, -10f), true);
            new GameObject("EventSystem").AddComponent<EventSystem>();
            BuildScreens();
            BuildThreeWindows();
            BuildScore();
            BuildSound();
            BuildUiHelpers();

            SceneManagerCyborg sceneManager = new GameObject("SceneManagerCyborg").AddComponent<SceneManagerCyborg>();
            // Set by member name. "CameraPivots" must match a name in the build list.
            Art.Set(sceneManager, "loadNextSceneName", "CameraPivots");

            // Named so commands that find assets by name, such as send and print, can reach it as
            // AINames.
            NameFromListGeneratorCyborg names = ScriptableObject.CreateInstance<NameFromListGeneratorCyborg>();
            names.name = "AINames";
            Art.Set(names, "list", new System.Collections.Generic.List<string> { "Ana", "Bo", "Cy" });
            names.temporaryList = new System.Collections.Generic.List<string>();

            // "LoadingCanvas" gives a hidden panel named "LoadingPanel".
            ShowGUIFor loadingFor = ShowFor("LoadingCanvas", out _);
            loadingFor.gameObject.AddComponent<OneMethodGUILoadingCanvas>().showGUIFor = loadingFor;
            Art.UiButton("ShopButton", Art.UiCanvas("ShopButtonCanvas", 2).transform, SceneAssets.ShopItems().ShowShopScene, -400f, 850f);
        }

        /// <summary>A root canvas holding a ShowGUIFor whose panel starts hidden.</summary>
        internal static ShowGUIFor ShowFor(string name, out GameObject panel, bool countDown = false)
        {
            // The panel's name swaps Canvas for Panel. For example, "LossScreenCanvas" gives
            // "LossScreenPanel" and a countdown label "LossScreenCountDown". The panel is 800 by
            // 600 and is created inactive.
            GameObject canvas = Art.UiCanvas(name);
            panel = Art.Ui(name.Replace("Canvas", "Panel"), canvas.transform, 0f, 0f, 800f, 600f, false);
            ShowGUIFor showFor = canvas.AddComponent<ShowGUIFor>();
            showFor.canvasGameObject = panel;
            if (countDown) showFor.countDownNumberLabel = Art.UiText(name.Replace("Canvas", "CountDown"), panel.transform);
            return showFor;
        }

        /// <summary>The modal OK dialog and the top notification, each a root object holding its hidden canvas.</summary>
        internal static void BuildModalAndNotification()
        {
            OneMethodGUIModalOK modal = new GameObject("ModalOK").AddComponent<OneMethodGUIModalOK>();
            modal.autoDisableGameObject = false;
            GameObject modalCanvas = Art.UiCanvas("ModalOKCanvas", 10);
            // The canvas sits under the script's root object and is made inactive after parenting,
            // so only the canvas starts hidden while the root stays active.
            modalCanvas.transform.SetParent(modal.transform, false);
            modalCanvas.SetActive(false);
            modal.canvasGameObject = modalCanvas;
            modal.panel = Art.Ui("ModalPanel", modalCanvas.transform, 0f, 0f, 800f, 600f).transform;
            modal.titleLabel = Art.UiText("ModalTitle", modal.panel, "", 0f, 200f);
            modal.image = Art.UiImage("ModalIcon", modal.panel, 0f, 80f);
            modal.descriptionLabel = Art.UiText("ModalDescription", modal.panel);
            modal.defaultIconSprite = Art.Sprite("defaultIcon", 64, 64);
            modal.okButton = Art.UiButton("ModalOKButton", modal.panel, null, 0f, -200f);
            modal.countDownNumberLabel = Art.UiText("ModalCountDown", modal.panel, "", 300f, 250f);
            modal.scaleUpDown = modal.panel.gameObject.AddComponent<ScaleUpDown>();

            OneMethodGUITopNotification toast = new GameObject("TopNotification").AddComponent<OneMethodGUITopNotification>();
            toast.autoDisableGameObject = false;
            GameObject toastCanvas = Art.UiCanvas("TopNotificationCanvas", 11);
            toastCanvas.transform.SetParent(toast.transform, false);
            toastCanvas.SetActive(false);
            toast.canvasGameObject = toastCanvas;
            toast.panel = Art.Ui("TopNotificationPanel", toastCanvas.transform, 0f, 860f, 900f, 150f).transform;
            toast.iconImage = Art.UiImage("TopNotificationIcon", toast.panel, -350f, 0f);
            toast.defaultIconSprite = Art.Sprite("defaultToastIcon", 64, 64);
            toast.emptySprite = Art.Sprite("empty", 1, 1);
            toast.label = Art.UiText("TopNotificationLabel", toast.panel);
            toast.scaleUpDown = toast.panel.gameObject.AddComponent<ScaleUpDown>();
        }

        /// <summary>The score-up pop-up canvas (tag KillScoreUPGUI) with its pool of pop-ups ScoreUp0, ScoreUp1, ...</summary>
        internal static OneMethodGUIScoreUpCanvas ScoreUpCanvas(string name, int count, float width)
        {
            GameObject canvas = Art.UiCanvas(name, 5);
            canvas.tag = "KillScoreUPGUI";
            OneMethodGUIScoreUpCanvas scoreUp = canvas.AddComponent<OneMethodGUIScoreUpCanvas>();
            // One pop-up is made per count. With 3 the pool is ScoreUp0 to ScoreUp2, each with its
            // own label and value text.
            OneMethodGuiScoreUpModule[] modules = new OneMethodGuiScoreUpModule[count];
            for (int i = 0; i < count; i++)
            {
                GameObject module = Art.Ui("ScoreUp" + i, canvas.transform, 0f, 0f, width, 80f);
                modules[i] = module.AddComponent<OneMethodGuiScoreUpModule>();
                modules[i].rectTransformMine = (RectTransform)module.transform;
                modules[i].scoreLabel = Art.UiText("ScoreUpLabel" + i, module.transform);
                modules[i].scoreValueLabel = Art.UiText("ScoreUpValue" + i, module.transform);
            }
            Art.Set(scoreUp, "scoreUpModulesArray", modules);
            return scoreUp;
        }

        static void BuildScreens()
        {
            BuildModalAndNotification();

            ScoreUpCanvas("ScoreUpCanvas", 3, 200f);

            GameObject vfxCanvas = Art.UiCanvas("VFXCanvas");
            OneMethodVFX vfx = vfxCanvas.AddComponent<OneMethodVFX>();
            vfx.testRectTransform = (RectTransform)Art.Ui("VFXTarget", vfxCanvas.transform, 0f, 0f).transform;
            // Placed in world space after the object is made.
            vfx.testRectTransform.position = new Vector3(100f, 100f, 0f);
            vfx.testTextLabel = Art.UiText("VFXLabel", vfxCanvas.transform);
            vfx.testObject = Art.Object("VFXPunchTarget", new Vector3(0f, 3f, 0f)).transform;
            vfx.punch = new Vector3(0.5f, 0.5f, 0f);
            vfx.duration = 0.5f;
            vfx.vibrato = 6;
            vfx.elasticiy = 1f;

            ShowGUIFor credits = ShowFor("CreditsCanvas", out _);
            Art.Set(credits.gameObject.AddComponent<OMGuiCredits>(), "showGUIFor", credits);

            ShowGUIFor lossFor = ShowFor("LossScreenCanvas", out GameObject lossPanel);
            OMGuiLossScreenTapToRestart loss = lossFor.gameObject.AddComponent<OMGuiLossScreenTapToRestart>();
            Art.Set(loss, "showGUIFor", lossFor);
            loss.progressLabel = Art.UiText("LossProgressLabel", lossPanel.transform, "", 0f, 200f);
            loss.tapToRestartLabel = Art.UiText("LossTapLabel", lossPanel.transform, "", 0f, -100f);
            loss.tapToRestartButton = Art.UiButton("TapToRestartButton", lossPanel.transform, null, 0f, -200f);

            ShowGUIFor loadingFor = ShowFor("LoadingMinTimeCanvas", out _);
            loadingFor.gameObject.AddComponent<OMGuiLoadingMinTime>().showGUIFor = loadingFor;
            ShowGUIFor loadingAdFor = ShowFor("LoadingAdCanvas", out _);
            loadingAdFor.gameObject.AddComponent<OneMethodGUILoadingAdCanvas>().showGUIFor = loadingAdFor;

            GameObject consoleCanvas = Art.UiCanvas("ConsoleCanvas", 20);
            consoleCanvas.AddComponent<PlayerSimpleConsole>().label = Art.UiText("ConsoleLabel", consoleCanvas.transform, "", 0f, -800f);
        }

        static void BuildThreeWindows()
        {
            GameObject canvas = Art.UiCanvas("ThreeWindowsCanvas");
            ThreeWindowsGUIManager manager = canvas.AddComponent<ThreeWindowsGUIManager>();
            manager.canvasGameObject = canvas;
            manager.homeScreen = Art.Ui("HomeWindow", canvas.transform, 0f, 0f, 1080f, 1920f);
            // The home window starts shown. The loss and second-chance windows start inactive.
            manager.lossScreen = Art.Ui("LossWindow", canvas.transform, 0f, 0f, 1080f, 1920f, false);
            manager.lossScreen.AddComponent<ThreeWindowsGUILossWindow>().lossWindow = manager.lossScreen;
            manager.secondChanceScreen = Art.Ui("SecondChanceWindow", canvas.transform, 0f, 0f, 1080f, 1920f, false);

            Button play = Art.UiButton("PlayButton", manager.homeScreen.transform, null, 0f, -300f);
            ThreeWindowsPlayButton playButton = play.gameObject.AddComponent<ThreeWindowsPlayButton>();
            playButton.autoPlayNextIndex = false;
            playButton.autoPlayResetartScene = true;
            // AddPersistentListener stores the call in the event's serialized list, as inspector
            // wiring does, not as a runtime listener. The retry button reuses the same method.
            UnityEditor.Events.UnityEventTools.AddPersistentListener(play.onClick, playButton.LoadTargetScene);
            Art.UiButton("RetryButton", manager.lossScreen.transform, playButton.LoadTargetScene, 0f, -300f);

            ThreeWindowsSecondChance secondChance = manager.secondChanceScreen.AddComponent<ThreeWindowsSecondChance>();
            secondChance.timerImage = Art.UiImage("SecondChanceTimer", manager.secondChanceScreen.transform, 0f, 300f);
            secondChance.rewardedAdFinishedUnityEvent = new RewardedAdFinishedEvent();
            // Listeners fire in the order added: first the window is closed, then points are
            // added.
            UnityEditor.Events.UnityEventTools.AddPersistentListener(secondChance.rewardedAdFinishedUnityEvent, reward => manager.DisableActiveWindow());
            // OLScoreManager.instance is read when the event fires, because BuildScore runs after
            // this. The reward is scaled and truncated: 1.5 gives 15 points, 0.25 gives 2.
            UnityEditor.Events.UnityEventTools.AddPersistentListener(secondChance.rewardedAdFinishedUnityEvent, reward => OLScoreManager.instance.AddPoints((long)(reward * 10)));
            secondChance.secondChanceTimerFinishedEvent = new UnityEngine.Events.UnityEvent();
            UnityEditor.Events.UnityEventTools.AddPersistentListener(secondChance.secondChanceTimerFinishedEvent, manager.ShowLossScreen);
            Art.UiButton("WatchAdButton", manager.secondChanceScreen.transform, manager.ShowLoadPanelAndRewardedAd, 0f, 0f);
            Art.UiButton("SkipButton", manager.secondChanceScreen.transform, manager.ShowLossScreen, 0f, -200f);
        }

        static void BuildScore()
        {
            GameObject managers = new GameObject("OLScoreManager");
            OLScoreManager score = managers.AddComponent<OLScoreManager>();
            score.highscoreAudioSource = Art.Sound("HighscoreSound", managers.transform, 1f);
            score.playSFXOnHighscore = true;
            score.vibrateOnHighscore = true;
            // The top notification this shows is built earlier, in BuildScreens.
            score.showTopNotificationOnHighscore = true;
            managers.AddComponent<OLScoreStreakManager>();

            GameObject canvas = Art.UiCanvas("ScoreCanvas");
            Text scoreLabel = Art.UiText("ScoreLabel", canvas.transform, "", 0f, 700f);
            OLScoreGUI scoreGui = scoreLabel.gameObject.AddComponent<OLScoreGUI>();
            scoreGui.valueLabel = scoreLabel;
            scoreGui.tweenFloatCyborg = scoreLabel.gameObject.AddComponent<TweenFloatCyborg>();
            scoreGui.tweenDuration = 1f;
            Text highLabel = Art.UiText("HighScoreLabel", canvas.transform, "", 0f, 600f);
            highLabel.gameObject.AddComponent<OLHighScoreGUI>().valueLabel = highLabel;
            Image streakBar = Art.UiImage("StreakBar", canvas.transform, 0f, 500f, 400f, 30f);
            streakBar.gameObject.AddComponent<OLStreakGUI>().image = streakBar;
            Art.UiButton("ResetLevelButton", canvas.transform, GameEventsCyborg.LaunchResetLevelState, 400f, -850f);

            // The dynamic body falls under gravity through the triggers below it: the coin at y 0,
            // StreakCoin1 at -1.5, StreakCoin2 at -3, then both message zones at -6.
            GameObject player = Art.Object("Player", new Vector3(0f, 2f, 0f));
            player.tag = "Player";
            player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            player.AddComponent<Rigidbody2D>();

            GameObject coin = Art.Object("Coin", new Vector3(0f, 0f, 0f));
            coin.AddComponent<CircleCollider2D>().isTrigger = true;
            OLScoreCoin plain = coin.AddComponent<OLScoreCoin>();
            plain.pointsToAdd = 5;
            plain.sfxAudioSource = Art.Sound("CoinSound", coin.transform, 0.5f);
            for (int i = 1; i <= 2; i++)
            {
                GameObject streakCoin = Art.Object("StreakCoin" + i, new Vector3(0f, -1.5f * i, 0f));
                streakCoin.AddComponent<CircleCollider2D>().isTrigger = true;
                streakCoin.AddComponent<OLScoreStreakCoin>().optionalAudioSource = Art.Sound("StreakCoinSound" + i, streakCoin.transform, 0.5f);
            }

            GameObject message = Art.Object("MessageZone", new Vector3(0f, -6f, 0f));
            message.AddComponent<BoxCollider2D>().isTrigger = true;
            OnTrigger2DShowMessage show = message.AddComponent<OnTrigger2DShowMessage>();
            show.message = "Watch out below";
            show.durationSeconds = 2;
            show.disableAfterFirstTrigger = true;
            GameObject androidMessage = Art.Object("AndroidMessageZone", new Vector3(0f, -6f, 0f));
            androidMessage.AddComponent<BoxCollider2D>().isTrigger = true;
            OnTrigger2DShowMessage android = androidMessage.AddComponent<OnTrigger2DShowMessage>();
            android.message = "Android only";
            android.durationSeconds = 2;
            android.hasTargetPlatform = true;
            // Placed at the same spot as the plain zone, but limited to Android.
            android.targetPlatform = RuntimePlatform.Android;

            // The prefab's system is one-shot: it lasts 1 second, does not loop and does not start
            // on awake.
            GameObject starPrefab = EngineLoop.NewPrefab("StarParticles");
            ParticleSystem prefabSystem = starPrefab.AddComponent<ParticleSystem>();
            ParticleSystem.MainModule prefabMain = prefabSystem.main;
            prefabMain.loop = false;
            prefabMain.duration = 1f;
            prefabMain.startLifetime = 1f;
            prefabMain.playOnAwake = false;
            starPrefab.AddComponent<EmitParticlesCyborg>().particleSystemMine = prefabSystem;
            GameObject stars = Art.Object("StarEmitter", Vector3.zero);
            ParticleSystem system = stars.AddComponent<ParticleSystem>();
            ParticleSystem.MainModule main = system.main;
            main.playOnAwake = false;
            EmitParticlesCyborg emitter = stars.AddComponent<EmitParticlesCyborg>();
            emitter.particleSystemMine = system;
            emitter.prefabRef = starPrefab;
            emitter.autoRecycle = false;
            stars.AddComponent<VFXParticlesManager>().StarCollection = emitter;
        }

        static void BuildSound()
        {
            GameObject sfx = new GameObject("ClaireSFX");
            ClaireSFX claire = sfx.AddComponent<ClaireSFX>();
            claire.defaultAudioMixerGroup = new UnityEngine.Audio.AudioMixerGroup { name = "SFX" };
            // A pool of four sources under ClaireSFX, none of which plays on awake.
            claire.audioSourcesPool = new AudioSource[4];
            for (int i = 0; i < claire.audioSourcesPool.Length; i++)
            {
                claire.audioSourcesPool[i] = Art.Object("SFXSource" + i, Vector3.zero, sfx.transform).AddComponent<AudioSource>();
                claire.audioSourcesPool[i].playOnAwake = false;
            }
            // 44100 samples on one channel at 44100 Hz make a one-second mono clip that is not
            // streamed.
            claire.testAudioClip = AudioClip.Create("test", 44100, 1, 44100, false);

            GameObject collectionObject = new GameObject("SFXCollection2D");
            SFXCollection2D collection = collectionObject.AddComponent<SFXCollection2D>();
            collection.highScore_moveItRight = Art.Sound("highScore", collectionObject.transform, 1f);
            collection.newCharacter_moveItRight = Art.Sound("newCharacter", collectionObject.transform, 1f);
            collection.staircaseShots_moveItRight = new[]
            {
                Art.Sound("staircase0", collectionObject.transform, 0.3f),
                Art.Sound("staircase1", collectionObject.transform, 0.3f),
                Art.Sound("staircase2", collectionObject.transform, 0.3f),
            };
            collection.coinCollect_crashyCar = Art.Sound("coinCollect", collectionObject.transform, 0.3f);

            // With no parent, the source is a root object.
            AudioSource editorSource = Art.Sound("EditorPlayAudioSource", null, 1f);
            editorSource.gameObject.AddComponent<EditorPlayAudioSource>().audioSourceMine = editorSource;
        }

        static void BuildUiHelpers()
        {
            GameObject canvas = Art.UiCanvas("HelpersCanvas", 1);
            Button tap = Art.UiButton("TapButton", canvas.transform, null, -300f, -600f);
            TapButton tapButton = tap.gameObject.AddComponent<TapButton>();
            tapButton.scaleUpDown = tap.gameObject.AddComponent<ScaleUpDown>();

            Image guarded = Art.UiImage("GuardedImage", canvas.transform, 300f, -600f, 200f, 200f);
            guarded.gameObject.AddComponent<EnableGUIRaycastTargetAfter>().targetGUI = guarded;

            Text url = Art.UiText("UrlLabel", canvas.transform, "https://example.org/credits", 0f, -450f);
            url.gameObject.AddComponent<OpenTextURL>().label = url;

            Scrollbar scrollbar = Art.Ui("ScrollBar", canvas.transform, 0f, -350f, 600f, 40f).AddComponent<Scrollbar>();
            SaveScrollBarLocation save = scrollbar.gameObject.AddComponent<SaveScrollBarLocation>();
            save.scrollBar = scrollbar;
            // The key the scroll position is saved under.
            save.saveID = "frameworkScrollBar";
        }
    }
}
