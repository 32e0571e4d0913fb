/*
 * Checks how grounds, A/B cohorts, remote settings and saved scores change the snake game's setup.
 * Each test starts a play from the "Start" scene and sometimes writes a cohort, a remote setting
 * or a saved score before the first frames run. It then reads the resulting state through Refs. A
 * second Play built on an earlier play's SaveFolder reuses that save data, which is how returning
 * or reclassified players are tested.
 */
using System.Linq;
using Assets.com.DalteNo.snakeIO.energy;
using Assets.com.DalteNo.snakeIO.groundSkins;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;
using Xunit;
using static Tests.Play;
using static Tests.SnakeGame;

namespace Tests
{
    /// <summary>Grounds, A/B cohorts and skins of the snake game.</summary>
    public class SnakeSettingsTests
    {

        /// <summary>
        /// Keeps only grounds whose own GameObject is active, in the module's list order.
        /// </summary>
        static GroundSkin[] ActiveGrounds()
        {
            return Refs.groundSkinsModule.list.Where(g => g.gameObject.activeSelf).ToArray();
        }

        [Fact]
        public void OneGroundLookShowsWithItsWaterColourAndEnergyAndItChangesOnPlayPressesByItsRule()
        {
            Play play = new Play("Start");
            play.Do("frames 3");
            GroundSkinsModule grounds = Refs.groundSkinsModule;
            // Exactly one ground, oldBlack, may be active at the start.
            Assert.Equal(new[] { grounds.oldBlack }, ActiveGrounds());
            Assert.True(Active("Water"));
            // At least one of the two cameras must clear to the ground's third camera colour.
            Assert.Contains(new[] { Get<Camera>("Main Camera"), Get<Camera>("MenuCamera") }, c => c.backgroundColor == grounds.oldBlack.cameraColor3);
            EnergySkinGroupSO yellow = grounds.oldBlack.energySkinGroupSO;
            play.Do("frames 2");
            Assert.All(Object.FindObjectsOfType<EnergyModule>(), e => Assert.Contains(e.energySkinModule.selectedSkin, new[] { yellow.smallEnergy, yellow.mediumEnergy, yellow.largeEnergy }));

            // A new player: the first press keeps the ground; it changes once the presses pass changeSkinEveryLosses.
            for (int i = 0; i < Refs.groundSkinsManager.changeSkinEveryLosses; i++) Refs.groundSkinsManager.LocalPlayerPlayButtonActions();
            Assert.Same(grounds.oldBlack, grounds.lastSelectedSkin);
            Refs.groundSkinsManager.LocalPlayerPlayButtonActions();
            GroundSkin changed = grounds.lastSelectedSkin;
            Assert.NotSame(grounds.oldBlack, changed);
            // After the change, only the new ground is active and the water follows that ground's
            // waterEnabled flag.
            Assert.Equal(new[] { changed }, ActiveGrounds());
            Assert.Equal(changed.waterEnabled, Active("Water"));
            EnergySkinGroupSO now = changed.energySkinGroupSO;
            Assert.All(Object.FindObjectsOfType<EnergyModule>(), e => Assert.Contains(e.energySkinModule.selectedSkin, new[] { now.smallEnergy, now.mediumEnergy, now.largeEnergy }));

            // A returning player: the first press of a session changes the ground.
            Play again = new Play("Start", play.SaveFolder);
            again.Do("frames 3");
            GroundSkin first = Refs.groundSkinsModule.lastSelectedSkin;
            Refs.groundSkinsManager.LocalPlayerPlayButtonActions();
            Assert.NotSame(first, Refs.groundSkinsModule.lastSelectedSkin);
        }

        [Theory]
        [InlineData("EasierV1")]
        [InlineData("FastTurn")]
        [InlineData("OldGUI")]
        [InlineData("V3ArrowsGUI")]
        [InlineData("OnlyHeadMoves")]
        [InlineData("RemoveNewAISkins")]
        [InlineData("RemoveNewEnergy")]
        [InlineData("RemoveNewGrounds")]
        public void EachCohortAppliesItsSettings(string cohort)
        {
            Play play = new Play("Start");
            play.Do("frames 1");
            // The cohort is set after the first frame, and two more frames let the game apply it
            // before the checks.
            VoodooSauce.SetPlayerCohort(cohort);
            play.Do("frames 2");
            SnakeRefsCore local = Refs.localPlayer;
            // Each case checks only its own cohort's settings. EasierV1 also brings the 500 turn
            // speed that FastTurn checks.
            switch (cohort)
            {
                case "EasierV1":
                    Assert.All(Refs.snakesList, s => Assert.Equal(17f, s.snakeModule.maximumSpeed));
                    Assert.All(Refs.snakesList, s => Assert.Equal(15.5f, s.snakeModule.AIMaximumSpeed));
                    Assert.Equal(500f, local.snakeModule.GetTouchRotationSpeed());
                    break;
                case "FastTurn":
                    Assert.Equal(500f, local.snakeModule.GetTouchRotationSpeed());
                    break;
                case "OldGUI":
                    Assert.True(Active("OldMenuPanel"));
                    Assert.False(Active("NewMenuPanel"));
                    break;
                case "V3ArrowsGUI":
                    Assert.True(Active("ArrowsMenuPanel"));
                    Assert.True(Active("ArrowsMenuNoAdsButton"));
                    Assert.True(Refs.menuSnakeManager.menuSnakeBlackBodyModule.blackSystemEnabled);
                    break;
                case "OnlyHeadMoves":
                    Assert.All(Refs.snakesList, s => Assert.Equal(SnakeMovementEnum.onlyHeadMoves, s.snakeModule.snakeMovementType));
                    break;
                case "RemoveNewAISkins":
                    // The skin list must be the very OldSkins asset, not a copy.
                    Assert.Same(Player.Scenes.SceneAssets.OldSkins(), Refs.snakeSkinsListSO);
                    break;
                case "RemoveNewEnergy":
                    Assert.All(Refs.groundSkinsModule.list, g => Assert.Same(Refs.defaultEnergySkinGroup, g.energySkinGroupSO));
                    break;
                case "RemoveNewGrounds":
                    // Without new grounds, the white ground must be absent from the list.
                    Assert.DoesNotContain(Refs.groundSkinsModule.white, Refs.groundSkinsModule.list);
                    break;
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheRemoteSettingAddsOrLeavesOutBodyPartRigidbodies(bool add)
        {
            Play play = new Play("Start");
            // The setting is written before any frame runs, so snakes are built with it.
            RemoteSettings.SetBoolForTests("AddRigidbody", add);
            play.Do("frames 3");
            // The head is left out and only body parts are checked. The NotEmpty check keeps the
            // All check from passing on an empty array.
            SnakeBodyPart[] parts = Refs.localPlayer.snakeModule.snakeBodyParts.Where(p => !p.isHead).ToArray();
            Assert.NotEmpty(parts);
            Assert.All(parts, p => Assert.Equal(add, p.GetComponent<Rigidbody>() != null));
        }

        [Fact]
        public void ANewVersionsFirstRunClassesAnOldPlayerWhoKeepsTheOldTurnSpeedLosesNewEnergySkinsAndGetsSkinsBelowTheBest()
        {
            Play fresh = new Play("Start");
            fresh.Do("frames 3");
            // A fresh save gets the turn speed of 400 and non-default energy skins on greenFlat.
            Assert.Equal(400f, Refs.localPlayer.snakeModule.GetTouchRotationSpeed());
            Assert.NotSame(Refs.defaultEnergySkinGroup, Refs.groundSkinsModule.greenFlat.energySkinGroupSO);

            Play old = new Play("Start");
            // The old high score is saved before the first frames, so this first run classes the
            // player as old.
            BayatGames.SaveGameFree.SaveGame.Save<long>("OLHighScore", 1100);
            old.Do("frames 3");
            Assert.Equal(500f, Refs.localPlayer.snakeModule.GetTouchRotationSpeed());
            Assert.All(Refs.groundSkinsModule.list, g => Assert.Same(Refs.defaultEnergySkinGroup, g.energySkinGroupSO));
            // 1100 of 2000 is 55 percent: every skin up to 50 percent is unlocked at once.
            Assert.True(Refs.shopItems.shopItemsList.Where(i => i.achievementPointsToUnlock <= 55).All(i => i.savedData.isUnlocked));
            // The last shop item must stay locked, because it sits above the percentage reached.
            Assert.False(Refs.shopItems.shopItemsList.Last().savedData.isUnlocked);

            Play again = new Play("Start", old.SaveFolder);
            // With the score deleted, the next run on the same save still keeps 500, so the
            // classification itself has been saved.
            BayatGames.SaveGameFree.SaveGame.Delete("OLHighScore");
            again.Do("frames 3");
            Assert.Equal(500f, Refs.localPlayer.snakeModule.GetTouchRotationSpeed());
        }
    }
}
