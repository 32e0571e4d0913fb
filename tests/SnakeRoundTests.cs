/*
 * Drives rounds of the snake game through the Play helper and checks the results in the live
 * scene. Each test starts a play from the "Start" scene, advances it with text commands for
 * frames, seconds, clicks, mouse, keys and scene loads, and reads the state through the SnakeGame
 * helpers. Those helpers are Refs, Local, Head, Active, Text and Get. Round() gives a play with
 * the round already running. Timings such as 2.8 and 3.1 seconds bracket the countdown that
 * follows the first press of the play button.
 */
using System.Linq;
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.ioGames.crown;
using Assets.com.DalteNo.snakeIO;
using Assets.com.DalteNo.snakeIO.energy;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Tests.Play;
using static Tests.SnakeGame;

namespace Tests
{
    /// <summary>A round of the snake game, started from the player's start scene.</summary>
    public class SnakeRoundTests
    {

        [Fact]
        public void TheStartSceneLoadsTheGameAndTheMenuShowsBestProgressNameTipAndMenuSnake()
        {
            Play play = new Play("Start");
            play.Do("frames 2");
            Assert.Equal("Game", SceneManager.GetActiveScene().name);
            Assert.True(Active("NewMenuPanel"));
            Assert.Equal("0.00%", Text("NewMenuBestProgress"));
            Assert.Equal("Player", Get<UnityEngine.UI.InputField>("NewMenuNameInput").text);
            Assert.Equal("Double tap to speed up!", Text("NewMenuTips"));
            Assert.True(Active("MenuSnake"));
            Assert.True(Active("MenuCamera"));
            Assert.Same(Get<Camera>("MenuCamera"), Camera.main);
        }

        [Fact]
        public void TheFirstPressCountsDownThenTheSnakesStartWithProgressBarAndLeaderboardAndLaterPressesStartAtOnceAndAReloadKeepsOneLeaderboard()
        {
            Play play = new Play("Start");
            play.Do("frames 2");
            // Turning off losing keeps the local snake alive while the round runs unattended.
            Local.SnakeDestroyerModule.losingEnabled = false;
            play.Do("seconds 1");
            // Before any press the AI controllers stay disabled, so menu-time snakes do not move.
            Assert.False(Refs.snakesList.First(s => s.name == "AI1").snakeController.enabled);
            play.Do("click NewMenuPlayButton", "frames 1");
            Assert.True(Active("CountdownPanel"));
            Assert.Equal("Ready?", Text("CountdownTitle"));
            Assert.True(Active("ProgressBarPanel"));
            Assert.True(Active("ScoreBoardPanel"));
            Assert.False(Active("NewMenuPanel"));
            Assert.False(Active("MenuSnake"));
            Vector3 headBefore = Head(Local).position;
            // The head must not move while the countdown is still showing.
            play.Do("seconds 2.8");
            Assert.Equal(headBefore, Head(Local).position);
            Assert.False(Refs.disableTutorialAtTapX.enabled);
            // 2.8 plus 0.3 seconds is 3.1 seconds after the press, so the countdown must end
            // between those two times.
            play.Do("seconds 0.3");
            Assert.False(Active("CountdownPanel"));
            Assert.True(Refs.disableTutorialAtTapX.enabled);
            Assert.All(Refs.snakesList, s => Assert.True(s.snakeController.enabled));
            play.Do("seconds 0.5");
            // Half a second of free movement must carry the head more than 2 units.
            Assert.True(Vector3.Distance(headBefore, Head(Local).position) > 2f);

            // Calls the start action directly as a second press, which must skip the countdown.
            MainMenuGUISnakeIO.instance.StartButtonActions();
            play.Do("frames 1");
            Assert.False(Active("CountdownPanel"));

            // After a reload the scoreboard is hidden and exactly one scoreboard component exists,
            // so the reload leaves no duplicate.
            play.Do("load Game", "frames 2");
            Assert.False(Active("ScoreBoardPanel"));
            Assert.Single(Object.FindObjectsOfType<Assets.com.cyborgAssets.gui.oneMethod.snakeIO.OMGUI_SnakeIO_InGameScoreBoard>());
        }

        [Fact]
        public void TheLocalSnakeTurnsTowardTheStickTheMouseOrTheArrowsNoFasterThanItsTurnSpeed()
        {
            Play play = Round();
            float turnSpeed = Local.snakeModule.GetTouchRotationSpeed();
            // The pointer starts at the centre and then holds 200 pixels to the right, so the
            // target heading is 90 degrees.
            play.Do("mouse 540 360 0 1", "mouse 740 360 0 6");
            // DeltaAngle maps the yaw into -180..180, so a slight left turn shows up as negative
            // instead of near 360.
            float turned = Mathf.DeltaAngle(0f, Head(Local).eulerAngles.y);
            // The bound is seven frames of turning at 60 frames per second, plus 1 degree of
            // slack. With a turn speed of 400 that is 400*7/60 ≈ 46.7, giving an upper limit of
            // about 47.7 degrees.
            Assert.InRange(turned, 1f, turnSpeed * 7f / 60f + 1f);
            play.Do("mouse 740 360 0 30");
            // After 30 more frames the heading has settled on the target, compared to zero decimal
            // places.
            Assert.Equal(90f, Head(Local).eulerAngles.y, 0);
            // The arrow turns toward the stick's target and reaches further at full tilt.
            Transform arrowBody = Local.snakeArrowController.arrowBody;
            Assert.Equal(90f, Local.snakeArrowController.arrowParent.eulerAngles.y, 0);
            float fullTilt = arrowBody.localPosition.z;
            // A pointer only 60 pixels from the centre is less tilt, so the arrow body must sit
            // nearer than at full tilt.
            play.Do("mouse 600 360 0 10");
            Assert.True(arrowBody.localPosition.z < fullTilt);

            Local.snakeController.movementType = SnakeController.MovementTypeEnum.arrows;
            play.Do("key LeftArrow 30");
            // Starting from 90, thirty frames of LeftArrow must lower the yaw by at least 5
            // degrees without passing -5.
            Assert.InRange(Mathf.DeltaAngle(0f, Head(Local).eulerAngles.y), -5f, 85f);

            // Mouse mode heads for the world point 10 units in front of the camera under the pointer.
            Local.snakeController.movementType = SnakeController.MovementTypeEnum.mouseRaycast;
            play.Do("mouse 100 960", "frames 60");
            // The y component is dropped in the next line, so only yaw is compared.
            Vector3 target = Camera.main.ScreenToWorldPoint(new Vector3(100f, 960f, 10f)) - Head(Local).position;
            Assert.Equal(Quaternion.LookRotation(new Vector3(target.x, 0f, target.z)).eulerAngles.y, Head(Local).eulerAngles.y, 0);
        }

        [Fact]
        public void BoostingWithTheRightButtonOrWGivesOnePointSevenTimesTheSpeed()
        {
            Play play = Round();
            Vector3 a = Head(Local).position;
            play.Do("frames 30");
            float normal = Vector3.Distance(a, Head(Local).position);
            a = Head(Local).position;
            play.Do("mouse 540 1000 1 30");
            float boosted = Vector3.Distance(a, Head(Local).position);
            // Both values are rounded to one decimal place, so the boosted-to-normal ratio must
            // round to 1.7.
            Assert.Equal(1.7f, boosted / normal, 1);

            // Reads the tutorial manager's private lastDoubleSpeedTime by reflection. A value
            // above 3 shows that the boost was registered.
            float heard = (float)typeof(TutorialManager).GetField("lastDoubleSpeedTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Refs.tutorialManager);
            Assert.True(heard > 3f);

            Local.snakeController.movementType = SnakeController.MovementTypeEnum.arrows;
            a = Head(Local).position;
            play.Do("key W 30");
            // The W key must give the same 1.7 ratio in arrows mode, measured against the
            // unboosted distance from the mouse run.
            Assert.Equal(1.7f, Vector3.Distance(a, Head(Local).position) / normal, 1);
        }

        [Fact]
        public void TheBodyFollowsTheHeadAtItsSpacing()
        {
            Play play = Round();
            play.Do("mouse 540 360 0 1", "mouse 740 360 0 60", "seconds 1");
            var parts = Local.snakeModule.bodyParts;
            float spacing = Local.snakeModule.minDistanceToHead;
            // Starts at 1 so each part is compared with the one before it. With a single part
            // nothing is checked.
            for (int i = 1; i < parts.Count; i++)
            {
                // Neighbours may sit between half and 1.6 times minDistanceToHead apart.
                Assert.InRange(Vector3.Distance(parts[i - 1].position, parts[i].position), spacing * 0.5f, spacing * 1.6f);
            }
        }

        [Fact]
        public void TheArenaKeepsItsMinimumOfPelletsOfRandomSizesSkinnedForTheGround()
        {
            Play play = Round();
            play.Do("seconds 5");
            // Both the manager's count and the real EnergyModule objects must reach the minimum.
            Assert.True(Refs.EnergySpawnManager.EnergyCount >= Refs.EnergySpawnManager.minimumEnergyCount);
            EnergyModule[] pellets = Object.FindObjectsOfType<EnergyModule>();
            Assert.True(pellets.Length >= Refs.EnergySpawnManager.minimumEnergyCount);
            // At least two distinct object names stand for more than one pellet size.
            Assert.True(pellets.Select(p => p.name).Distinct().Count() >= 2);
            EnergySkinGroupSO group = Refs.groundSkinsModule.lastSelectedSkin.energySkinGroupSO;
            // Every pellet's skin must be the small, medium or large skin of the current ground's
            // energy group.
            Assert.All(pellets, p => Assert.Contains(p.energySkinModule.selectedSkin, new[] { group.smallEnergy, group.mediumEnergy, group.largeEnergy }));
        }
    }
}
