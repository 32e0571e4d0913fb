using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The trailer and debug-panel tools, driven through the debug panel (option) and inspector buttons (send).</summary>
    public class TrailerTests
    {
        /// <summary>
        /// A fixed seed, set before the first frame, makes the random picks the same from run to
        /// run.
        /// </summary>
        static Play Trailer(params string[] lines)
        {
            Play play = new Play("Trailer");
            Random.InitState(3);
            play.Do("frames 2");
            play.Do(lines);
            return play;
        }

        /// <summary>
        /// Any logged line that contains the text matches, wherever it sits in the history.
        /// </summary>
        static void Logged(string text)
        {
            Assert.Contains(Debug.History, l => l.Contains(text));
        }

        static Play Playing()
        {
            // The 3.5 s wait passes the countdown, so the round is running.
            return Trailer("click NewMenuPlayButton", "seconds 3.5");
        }

        [Fact]
        public void TheTimelineResetsTheRecordedSnakesBindsThemPlaysAndHidesTheRest()
        {
            // MovementDelay 1 makes the timeline start one second after the option, and the 1.1 s
            // wait covers that delay.
            Play play = Trailer("option StartGame_PauseGame", "seconds 1", "option MovementDelay 1", "option Play_FirstMovement_In5Seconds");
            Assert.Contains("state=Paused", play.Do("print TimelineManagerTrailerSnakeIO state"));
            play.Do("seconds 1.1");
            Assert.Contains("playableAsset=FirstTimelineAsset state=Playing", play.Do("print TimelineManagerTrailerSnakeIO playableAsset state"));
            string recorded = play.Do("print Player snakeController.enabled snakeController.movementType snakeModule.bodyParts.Count snakeSkinModule.selectedSkin");
            // Once bound to the timeline, the player snake moves by it, with 9 parts and the
            // Dragon skin.
            Assert.Contains("snakeController.enabled=True snakeController.movementType=Timeline snakeModule.bodyParts.Count=9 snakeSkinModule.selectedSkin=Dragon", recorded);
            Assert.Contains("selectedSkin=Red", play.Do("print AI1 snakeSkinModule.selectedSkin"));
            // Snakes with no entry of their own are hidden.
            Assert.Contains("AI4: active=False", play.Do("print AI4"));
            Assert.Contains("AI5: active=False", play.Do("print AI5"));
            var local = Assets.com.DalteNo.snakeIO.managers.ManagersRefs.instance.localPlayer;
            float startZ = local.timelinePoint.position.z;
            play.Do("seconds 2");
            // In two seconds the timeline point moves more than 5 units forward, and the head
            // keeps within 0.6 of it.
            Assert.True(local.timelinePoint.position.z > startZ + 5f);
            Near(local.timelinePoint.position, local.snakeHeadModule.transform.position, 0.6f);
        }

        [Fact]
        public void ASnakeThatDoesNotMoveStaysOutOfTheTimelineAndTheNextSnakesTakeItsEntries()
        {
            Play play = Trailer("option StartGame_PauseGame", "seconds 1", "option MovementDelay 1");
            var ai1 = GameObject.Find("AI1").GetComponent<Assets.com.DalteNo.snakeIO.snake.SnakeRefsCore>();
            // Movement is set to none before the timeline starts, so AI1 is left out.
            ai1.snakeController.movementType = Assets.com.DalteNo.snakeIO.snake.SnakeController.MovementTypeEnum.none;
            play.Do("option Play_FirstMovement_In5Seconds", "seconds 1.1");
            Assert.Contains("movementType=none", play.Do("print AI1 snakeController.movementType"));
            // AI1's entries pass on, so AI4 takes part while AI5 stays hidden.
            Assert.Contains("AI4: active=True", play.Do("print AI4"));
            Assert.Contains("AI5: active=False", play.Do("print AI5"));
        }

        [Fact]
        public void TheCleanRecordingSetupHidesTheGuiAndTurnsLosingAndTheGroundSystemsOff()
        {
            Play play = Playing();
            play.Do("option DisableMainGUI_DisableLoss");
            Assert.Contains("losingEnabled=False", play.Do("print Player SnakeDestroyerModule.losingEnabled"));
            foreach (string gui in new[] { "ProgressBarCanvas", "ScoreBoardCanvas", "JoystickCanvas", "FPSCanvas", "BannerBar" })
            {
                Assert.Contains(gui + ": active=False", play.Do("print " + gui));
            }
            Assert.Contains("arrowBody.gameObject.activeSelf=False", play.Do("print Player snakeArrowController.arrowBody.gameObject.activeSelf"));
            Assert.Contains("isShown=False", play.Do("print OffScreenIndicator isShown"));
            Assert.Contains("disableCrownSystem=True enableOffscreenIndicator=False", play.Do("print ScoreBoardManagerSnakeIO disableCrownSystem enableOffscreenIndicator"));
            Assert.Contains("disableDefaultSkinSystem=True disableRandomSkinSystem=True", play.Do("print GroundSkinsManager disableDefaultSkinSystem disableRandomSkinSystem"));
            Assert.False(VoodooSauce.IsPremium());
        }

        [Fact]
        public void TheManualTrailerCameraTakesOverAndItsOffsetHeightFieldOfViewTiltZoomAndPresetsChange()
        {
            Play play = Trailer("option ManualCameraEnable", "frames 1");
            // The main camera stops, and the trailer camera takes over with the same offset while
            // following the snake's head.
            Assert.Contains("cameraMine.enabled=False offset=(0, 25, -12)", play.Do("print \"Main Camera\" cameraMine.enabled offset"));
            Assert.Contains("cameraMine.enabled=True target=SnakeHead(Clone) offset=(0, 25, -12)", play.Do("print TrailerCamera cameraMine.enabled target offset"));
            play.Do("option CameraX 3", "option CameraY 30", "option CameraZ -8", "option FieldOfView 40", "option VerticalTilt 50", "option HorizontalTilt 10", "frames 1");
            // Negative zero is printed as "-0", so it is folded into 0 before comparing.
            Assert.Contains("offset=(3, 30, -8) localEulerAngles=(50, 10, 0) cameraMine.fieldOfView=40", play.Do("print TrailerCamera offset localEulerAngles cameraMine.fieldOfView").Replace("-0)", "0)"));
            play.Do("option ZoomIn", "frames 1");
            // ZoomIn moves the offset one unit along the camera's forward. At a tilt of 50° and
            // 10°, forward is about (0.112, −0.766, 0.633), so (3, 30, −8) becomes (3.112, 29.234,
            // −7.367).
            Assert.Contains("offset=(3.112, 29.234, -7.367)", play.Do("print TrailerCamera offset"));
            play.Do("option TopView", "frames 1");
            // The top view preset puts the camera 40 up, looking straight down.
            Assert.Contains("offset=(0, 40, 0) localEulerAngles=(90, 0, 0)", play.Do("print TrailerCamera offset localEulerAngles"));
            play.Do("option ManualCameraDisable");
            Assert.Contains("cameraMine.enabled=True", play.Do("print \"Main Camera\" cameraMine.enabled"));
        }

        [Fact]
        public void CameraSnapshotsAreSavedAndLoadedAlsoInANewRun()
        {
            // Snapshot 1 is saved before the top view and snapshot 2 after it. The height stays 25
            // because CameraY is never set.
            Play play = Trailer("option ManualCameraEnable", "option CameraX 4", "option CameraZ -6", "option FieldOfView 35", "option VerticalTilt 40", "option Save_1",
                "option TopView", "option Save_2", "option Load_1", "frames 1");
            Assert.Contains("offset=(4, 25, -6) localEulerAngles=(40, 0, 0) cameraMine.fieldOfView=35", play.Do("print TrailerCamera offset localEulerAngles cameraMine.fieldOfView"));
            // A new run on the same save folder still finds snapshot 2.
            string output = NewRun("Trailer", play.SaveFolder, "frames 2", "option ManualCameraEnable", "option Load_2", "frames 1", "print TrailerCamera offset localEulerAngles");
            Assert.Contains("offset=(0, 40, 0) localEulerAngles=(90, 0, 0)", output);
        }

        [Fact]
        public void GroundControlAndGreenScreenChangeShowHideAndKeepTheColour()
        {
            Play play = Trailer("option GroundNext", "option GroundNext");
            Assert.Contains("lastSelectedSkin=GroundGreenFlat", play.Do("print GroundSkinsModule lastSelectedSkin"));
            play.Do("option GroundPrevious");
            // One step back from the green flat ground is the old black ground.
            Assert.Contains("lastSelectedSkin=GroundOldBlack", play.Do("print GroundSkinsModule lastSelectedSkin"));
            play.Do("option Ground_StripesWhite_Activate", "option Set_WhiteGround_HexColor 00FF00");
            // The hex colour 00FF00 becomes pure green with full alpha.
            Assert.Contains("color=RGBA(0.000, 1.000, 0.000, 1.000)", play.Do("print GroundStripesWhite color"));
            play.Do("option GroundHide");
            Assert.Contains("GroundStripesWhite: active=False", play.Do("print GroundStripesWhite"));
            play.Do("option GroundShow", "send TrailerManager GroundSkin_GreenAngled");
            Assert.Contains("GroundGreenAngled: active=True", play.Do("print GroundGreenAngled"));
            play.Do("send TrailerManager WaterToggle");
            Assert.Contains("Water: active=False", play.Do("print Water"));
            play.Do("send TrailerManager GroundSkinsRandomToggle");
            Logged("Ground random system = False");
            // Given no value, the option prints the colour in use, and the colour carries over
            // into a new run.
            Assert.Contains("#00FF00", NewRun("Trailer", play.SaveFolder, "frames 2", "option Set_WhiteGround_HexColor"));
        }

        [Fact]
        public void SkinsForTheShootChangeForThePlayerTheAIAndTheEnergy()
        {
            Play play = Trailer("option SkinPlayerNext");
            Assert.Contains("selectedSkin=Green", play.Do("print Player snakeSkinModule.selectedSkin"));
            play.Do("send TrailerManager SkinsPink");
            Assert.Contains("selectedSkin=Pink", play.Do("print Player snakeSkinModule.selectedSkin"));
            play.Do("option Skin_AI_Randomize");
            // Randomising the AI skins stops the timeline from applying its own trailer skins.
            Assert.Contains("autoApplyTrailerSkins=False", play.Do("print TimelineManagerTrailerSnakeIO autoApplyTrailerSkins"));
            play.Do("option EnergyNext", "option EnergyNext");
            // Two steps of the energy skins land on the pink group for the current ground.
            Assert.Contains("energySkinGroupSO=PinkEnergy", play.Do("print GroundOldBlack energySkinGroupSO"));
        }

        [Fact]
        public void OpponentsAreAddedRemovedButNeverTheLastAndRespawned()
        {
            Play play = Playing();
            play.Do("option EnemyAdd1", "frames 1");
            Logged("Added enemy");
            // One added enemy makes 7 snakes in all.
            Assert.Equal(7, Assets.com.DalteNo.snakeIO.managers.ManagersRefs.instance.snakesList.Count);
            for (int i = 0; i < 5; i++) play.Do("option EnemyRemove1");
            // Five removals leave the player and one enemy. The sixth removal is refused and
            // logged.
            play.Do("option EnemyRemove1");
            Logged("Only 1 enemy left");
            Assert.Equal(2, Assets.com.DalteNo.snakeIO.managers.ManagersRefs.instance.snakesList.Count);
            play.Do("send TrailerManager EnemyRespawnAll");
            Logged("Respawned all snakes");
        }

        [Fact]
        public void LengthSizeSpeedAndScaleButtonsChangeTheSnakes()
        {
            Play play = Trailer("option StartGame_PauseGame", "seconds 1", "option PlayerScaleAdd");
            Assert.Contains("PlayerCurrentScale = 1.2", play.Do("option PlayerCurrentScale"));
            play.Do("option LengthPlayerAdd3");
            Assert.Contains("bodyParts.Count=9", play.Do("print Player snakeModule.bodyParts.Count"));
            // The maximum length is set first, so growing stops at exactly 40 parts.
            play.Do("option PlayerMaxLength 40", "option PlayerIncreaseSizeSpeedLength");
            Assert.Contains("bodyParts.Count=40", play.Do("print Player snakeModule.bodyParts.Count"));
            play.Do("option MaxSpeed 20", "option PlayerSpeed 14");
            Assert.Contains("snakeModule.Speed=14 snakeModule.maximumSpeed=20", play.Do("print Player snakeModule.Speed snakeModule.maximumSpeed"));
            // The reset also clears the player's points.
            play.Do("option ResetScaleAndSpeedPlayer");
            Assert.Contains("ioPlayerData.points=0", play.Do("print Player ioPlayerData.points"));
        }

        [Fact]
        public void TheEnergyAmountGoesUpDownIsSetAndClears()
        {
            // Each wait gives the arena time to reach the count just set.
            Play play = Trailer("seconds 2", "option EnergyCount 100", "seconds 2");
            Assert.Contains("EnergyCount = 100", play.Do("option EnergyCount"));
            play.Do("option EnergyCount 50", "seconds 2");
            Assert.Contains("EnergyCount = 50", play.Do("option EnergyCount"));
            play.Do("send TrailerManager EnergyTotalAdd5");
            // The earlier 50 plus 5 gives 55.
            Logged("new energy count = 55");
            play.Do("option ClearAllEnergy_AndSetEnergyCount0");
            Assert.Contains("EnergyCount = 0", play.Do("option EnergyCount"));
        }

        [Fact]
        public void PauseAndThePlayTestResetStopAndResetTheRound()
        {
            Play play = Trailer("option StartGame_PauseGame", "seconds 1");
            Assert.Contains("snakeController.enabled=False", play.Do("print Player snakeController.enabled"));
            play.Do("seconds 3");
            // While paused, the player's head stays at the origin for the next three seconds.
            Assert.Contains("snakeController.enabled=False snakeHeadModule.transform.position=(0, 0, 0)", play.Do("print Player snakeController.enabled snakeHeadModule.transform.position"));
            Assert.Contains("snakeController.enabled=False", play.Do("print AI2 snakeController.enabled"));
            play.Do("send TrailerManager PauseGameToggle", "seconds 1");
            Assert.Contains("snakeController.enabled=True", play.Do("print Player snakeController.enabled"));
            // The reset clears the score and high score and leaves the player's controller off.
            play.Do("option PlayerIncreaseSizeSpeedLength", "send TrailerManager ToggleLocalPlayerLosingEnabled", "send TrailerManager A_PlayTest_Reset", "frames 1");
            Assert.Contains("Score=0 Highscore=0", play.Do("print OLScoreManager Score Highscore"));
            Assert.Contains("snakeController.enabled=False ioPlayerData.points=0", play.Do("print Player snakeController.enabled ioPlayerData.points"));
        }

        [Fact]
        public void LosingArrowCrownAndCursorToggle()
        {
            Play play = Playing();
            play.Do("send TrailerManager ToggleLocalPlayerLosingEnabled");
            Logged("Losing enabled = True");
            play.Do("send TrailerManager ArrowToggle");
            Assert.Contains("activeSelf=False", play.Do("print Player snakeArrowController.arrowBody.gameObject.activeSelf"));
            play.Do("send TrailerManager ToggleCrown");
            Logged("Crown disabled = True");
            play.Do("send TrailerManager MouseShowToggle");
            Logged("cursor visible = True");
            Assert.True(Cursor.visible);
        }

        [Fact]
        public void TheThumbAndCharacterTrackersAndThePopUpSwitchesWork()
        {
            Play play = Playing();
            play.Do("option ThumbTrackerEnable", "mouse 300 400", "frames 1");
            // The thumb image sits at the mouse's pixel position.
            Assert.Contains("ThumbImage: active=True position=(300, 400, 0)", play.Do("print ThumbImage"));
            play.Do("option ThumbTrackerDisable", "option CharacterThumbTrackerEnable", "option XOffset 0", "option YOffset 0", "frames 1");
            Vector3 head = Camera.main.WorldToScreenPoint(Assets.com.DalteNo.snakeIO.managers.ManagersRefs.instance.localPlayer.snakeHeadModule.transform.position);
            // The depth in z from WorldToScreenPoint is dropped, so with zero offsets the image
            // sits on the head's screen point.
            Near(new Vector3(head.x, head.y, 0f), Position("CharacterThumbImage"), 1f);
            play.Do("option KillPoitnsGUIDisable");
            Assert.Contains("killMessage=\"\"", play.Do("print ScoreUpManagerSnakerIO killMessage"));
            play.Do("option EnergyPoitnsGUIDisable");
            Assert.False(Assets.com.DalteNo.snakeIO.managers.ManagersRefs.instance.localPlayer.snakeHeadModule.GetComponent<Assets.com.DalteNo.snakeIO.snake.SnakeHeadCollision>().energyScoreUpGUIEnabled);
        }

        [Fact]
        public void TheWhiteOutlineGoesOnAndOffOnAllSnakes()
        {
            Play play = Playing();
            play.Do("option EnableOutline");
            Assert.Contains("outline.enabled=True", play.Do("print AI1 snakeOutlineModule.outline.enabled"));
            play.Do("option DisableOutline");
            Assert.Contains("outline.enabled=False", play.Do("print AI1 snakeOutlineModule.outline.enabled"));
            Assert.Contains("outline.enabled=False", play.Do("print Player snakeOutlineModule.outline.enabled"));
        }

        [Fact]
        public void MovementProfilingGrowsSnakesParentsPartsSwitchesRigidbodiesLerpUpdateAndSync()
        {
            // Turning on root body parts must leave the player object active.
            Play play = Trailer("option StartGame_PauseGame", "seconds 1", "option EnableRootBodyParts");
            Assert.Contains("Player: active=True", play.Do("print Player"));
            // These switches apply to every snake, so checking two AI snakes is enough.
            play.Do("option MoveByRigidbodyPosition", "option UseFixedUpdate");
            Assert.Contains("lerpBodyPartsMethod=rigidbodyPosition", play.Do("print AI3 snakeModule.lerpBodyPartsMethod"));
            Assert.Contains("updateMethodType=fixedUpdate", play.Do("print AI2 snakeController.updateMethodType"));
            play.Do("option maxLengthProfile 40", "option energyCountProfile 30", "option ProfileSnakesMovement");
            Assert.Contains("bodyParts.Count=40", play.Do("print AI1 snakeModule.bodyParts.Count"));
            play.Do("send MovementProfiler_SnakerIO RemoveBodyPartsRigidBodies", "frames 1");
            // Heads are left out, and every other part loses its rigidbody.
            Assert.All(Assets.com.DalteNo.snakeIO.managers.ManagersRefs.instance.snakesList.SelectMany(s => s.snakeModule.snakeBodyParts).Where(p => !p.isHead),
                p => Assert.Null(p.GetComponent<Rigidbody>()));
            play.Do("option ManualSyncTransforms");
            Assert.False(Physics.autoSyncTransforms);
        }

        [Fact]
        public void ABDebuggingSwitchesOnlyHeadMovesAndForcesItsCohort()
        {
            Play play = Trailer("option EnableOnlyHeadMovesMode");
            Assert.Contains("snakeMovementType=onlyHeadMoves", play.Do("print AI2 snakeModule.snakeMovementType"));
            play.Do("option DisableOnlyHeadMovesMode");
            Assert.Contains("snakeMovementType=lerpBodyParts", play.Do("print AI2 snakeModule.snakeMovementType"));
            play.Do("option ABTest_VoodooCohortMenu");
            Logged("VoodooSauce.ShowCohortDebugMenu");
            // The forced cohort survives a reload of the trailer scene.
            play.Do("option ABTest_OnlyHeadMovesCohort", "load Trailer", "frames 2");
            Assert.Contains("snakeMovementType=onlyHeadMoves", play.Do("print Player snakeModule.snakeMovementType"));
        }

        [Fact]
        public void TheSRDebuggerButtonOpensThePanelOnItsOptionsTab()
        {
            Play play = Trailer();
            play.Do("click SRDebuggerButton");
            Logged("debug panel shown on the Options tab");
        }
    }
}
