/*
 * Each test starts a round through SnakeGame.Round. It then sets points, positions or flags on the
 * snakes directly and advances frames or seconds before checking scores, growth, kills, respawns,
 * UI text and the leaderboard. Haptic and other side effects are read as lines in Debug.History.
 * Progress ratios in this file are points divided by 2000.
 */
using System.Linq;
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.ioGames.crown;
using Assets.com.cyborg3dParty.offscreenIndicator;
using Assets.com.DalteNo.snakeIO.energy;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;
using static Tests.SnakeGame;

namespace Tests
{
    /// <summary>Eating, growing, progress, the AI, kills, deaths and the leaderboard in a round of the snake game.</summary>
    public class SnakeLifeTests
    {

        [Fact]
        public void EatingAPelletAddsItsPointsFliesItIntoTheMouthAndShowsThePopUpParticlesAndHaptic()
        {
            Play play = Round();
            play.Do("frames 1");
            long before = Local.ioPlayerData.GetPoints();
            // Round leaves the head with identity rotation, so forward is +z and the pellet lies
            // 2.5 units straight ahead.
            EnergyModule pellet = Refs.EnergySpawnManager.SpawnEnergyRandomShape(Head(Local).position + Head(Local).forward * 2.5f);
            long points = pellet.iOEatableObject.points;
            play.Do("frames 9");
            // Euler angles read back in the 0 to 360 range, so 300 means minus 60 degrees about x.
            // Precision 0 compares to whole degrees.
            Assert.Equal(300f, Local.snakeHeadVFX.snakeHeadRotationParent.localEulerAngles.x, 0);
            play.Do("frames 6");
            // After 15 frames in all, the points have risen by exactly the pellet's value and the
            // pellet object is inactive.
            Assert.Equal(before + points, Local.ioPlayerData.GetPoints());
            Assert.False(pellet.gameObject.activeSelf);
            Assert.Contains("Haptic: LightImpact", Debug.History);
            Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text == "+" + points);
            Assert.True(Refs.vFXParticlesManager.SnakeIO_CollectEnergy.particleSystemMine.particleCount > 0);
        }

        [Fact]
        public void PointsAddBodyPartsAndScaleByTheSizeTableAndBecomeProgressWithTheBestKept()
        {
            Play play = Round();
            int parts = Local.snakeModule.bodyParts.Count;
            // 500 points must add at least 50 body parts and grow the first part's scale past 1.
            Local.ioPlayerData.AddPoints(500, true);
            play.Do("frames 2");
            Assert.True(Local.snakeModule.bodyParts.Count >= parts + 50);
            Assert.True(Local.snakeSizeModule.GetSnakeScaleFirstBodyPart() > 1f);
            // For example, 520 points give a ratio of 0.26. The label, the bar fill and the best
            // ratio must all agree, the last two to three decimals.
            float ratio = Local.ioPlayerData.GetPoints() / 2000f;
            Assert.Equal(Assets.com.cyborgAssets.utils.strings.StringFormatterCyborg.GetPercentage_DD_FF(ratio), Text("ProgressLabel"));
            Assert.Equal(ratio, Get<Image>("ProgressBar").fillAmount, 3);
            Assert.Equal(ratio, Refs.progressAndScoreManager.GetBestRatio(), 3);
        }

        [Fact]
        public void AISnakesCollectEnergyStayInTheArenaAndWearUniqueAINamesAndSkinsUnlikeThePlayers()
        {
            Play play = Round();
            play.Do("seconds 20");
            SnakeRefsCore[] ai = Refs.snakesList.Where(s => s.IsAI()).ToArray();
            // After twenty seconds, at least three AI snakes must have points or kills.
            Assert.True(ai.Count(s => s.ioPlayerData.GetPoints() > 0 || s.ioPlayerData.KillCount > 0) >= 3);
            Assert.All(ai, s => Assert.StartsWith("AI-", s.ioPlayerData.playerName));
            Assert.Equal(ai.Length, ai.Select(s => s.ioPlayerData.playerName).Distinct().Count());
            // Heads are measured on the xz plane from the origin and must lie within 31 units.
            Assert.All(ai, s => Assert.InRange(new Vector2(Head(s).position.x, Head(s).position.z).magnitude, 0f, 31f));
            var ground = Refs.groundSkinsModule.lastSelectedSkin.colorToPreventVisibility;
            Assert.All(ai, s => Assert.NotSame(Local.snakeSkinModule.selectedSkin, s.snakeSkinModule.selectedSkin));
            // Each AI must wear a skin object other than the local snake's, with a
            // ground-visibility colour different from the current ground skin's.
            Assert.All(ai, s => Assert.NotEqual(ground, s.snakeSkinModule.selectedSkin.colorToPreventGroundVisibility));
        }

        [Fact]
        public void AHeadTouchingAnotherSnakeDiesAndTheOtherIsCreditedButOwnPartsNeverKill()
        {
            Play play = Round();
            play.Do("seconds 0.5");
            SnakeRefsCore victim = Refs.snakesList.First(s => s.IsAI() && !s.SnakeDestroyerModule.isDestroyed);
            int kills = Local.ioPlayerData.KillCount;
            Vector3 body = Local.snakeModule.bodyParts[4].position;
            // Placing the AI head 0.3 units right of the local snake's fifth body part makes it
            // touch that body. Three frames let the collision resolve.
            victim.snakeModule.MoveSnakeToImmediate(body + Vector3.right * 0.3f);
            play.Do("frames 3");
            Assert.True(victim.SnakeDestroyerModule.isDestroyed);
            Assert.Equal(kills + 1, Local.ioPlayerData.KillCount);
            // The killer flashes: at least one of its body renderers holds the white material, and
            // the kill pop-up takes the victim's skin colour.
            Assert.Contains(Local.snakeModule.snakeBodyParts, p => p.bodyMeshRenderer != null && p.bodyMeshRenderer.sharedMaterial == Local.snakeFlashBodyModule.whiteMaterial);
            Assert.Contains("Haptic: Success", Debug.History);
            Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text == "Kill +1" && t.color == victim.snakeSkinModule.selectedSkin.color);
            Assert.Equal("x" + Local.ioPlayerData.KillCount, Text("KillCountLabel"));

            // Moving the local head onto its own last body part, with losing on and invincibility
            // off, must not destroy it.
            Local.snakeModule.MoveSnakeToImmediate(Local.snakeModule.bodyParts[Local.snakeModule.bodyParts.Count - 1].position);
            Local.SnakeDestroyerModule.losingEnabled = true;
            Local.SnakeDestroyerModule.isInvincible = false;
            play.Do("frames 3");
            Assert.False(Local.SnakeDestroyerModule.isDestroyed);
        }

        [Fact]
        public void ADeadAISnakeTurnsIntoEnergyAndRespawnsAfterItsDelayAwayFromThePlayer()
        {
            Play play = Round();
            play.Do("seconds 0.5");
            SnakeRefsCore victim = Refs.snakesList.First(s => s.IsAI() && !s.SnakeDestroyerModule.isDestroyed);
            Vector3[] body = victim.snakeModule.bodyParts.Select(b => b.position).ToArray();
            // Body positions are copied before the death so that pellets can be counted where the
            // body lay. The count includes energy objects within 2.5 units of any copied position.
            int pelletsNear() => Object.FindObjectsOfType<EnergyModule>().Count(e => body.Any(b => Vector3.Distance(e.transform.position, b) < 2.5f));
            int before = pelletsNear();
            victim.SnakeDestroyerModule.DestroySnakeAndRespawnPlayerActions(true, Local);
            play.Do("seconds 0.5");
            Assert.True(pelletsNear() > before);
            Assert.True(victim.SnakeDestroyerModule.isDestroyed);
            // 2.7 seconds after the death the snake is alive again, at least nearbyPlayerRadius
            // from the local head and back at respawnSize length.
            play.Do("seconds 2.2");
            Assert.False(victim.SnakeDestroyerModule.isDestroyed);
            Assert.True(Vector3.Distance(Head(victim).position, Head(Local).position) >= victim.SnakeDestroyerModule.nearbyPlayerRadius);
            Assert.Equal(victim.snakeSizeModule.respawnSize, victim.snakeSizeModule.GetSnakeLength());
        }

        [Fact]
        public void TheLocalSnakesDeathDetachesTheCameraShowsTheLossScreenAndTapToRestartBringsTheMenuBack()
        {
            Play play = Round();
            // With no rewarded video to offer, the loss panel is expected one second after the
            // death.
            VoodooSauce.SetRewardedVideoAvailableForTests(false);
            Local.ioPlayerData.SetPoints(0);
            Local.ioPlayerData.AddPoints(400, true);
            // 400 points over 2000 gives 0.2, shown as 20.00%, and two kills show as x2.
            Local.ioPlayerData.KillCount = 2;
            Local.SnakeDestroyerModule.losingEnabled = true;
            SnakeRefsCore killer = Refs.snakesList.First(s => s.IsAI() && !s.SnakeDestroyerModule.isDestroyed);
            Local.snakeModule.MoveSnakeToImmediate(killer.snakeModule.bodyParts[3].position);
            play.Do("frames 3");
            Assert.True(Local.SnakeDestroyerModule.isDestroyed);
            Assert.False(CameraFollowCyborg.instance.enabled);
            Assert.Contains("Haptic: Failure", Debug.History);
            // Six single-frame steps record the camera position. More than one distinct value
            // shows the camera still moving while follow is off.
            Vector3[] shake = Enumerable.Range(0, 6).Select(_ => { play.Do("frames 1"); return CameraFollowCyborg.instance.transform.position; }).ToArray();
            Assert.True(shake.Distinct().Count() > 1);
            play.Do("seconds 1");
            Assert.True(Active("LossPanel"));
            Assert.Equal("20.00%", Text("LossProgress"));
            Assert.Equal("x2", Text("LossKillCountLabel"));

            play.Do("click TapToRestartButton", "frames 2");
            Assert.True(Active("NewMenuPanel"));
            Assert.False(Active("LossPanel"));
            // The best progress of 20.00% carries over into the menu after the restart.
            Assert.Equal("20.00%", Text("NewMenuBestProgress"));
        }

        [Fact]
        public void TheLeaderboardRanksNamesAndScoresTheLeaderWearsTheCrownAndTheIndicatorPointsAtIt()
        {
            Play play = Round();
            // 900 extra points make AI 4 the leader. It is placed at z 25, and 1.2 seconds pass so
            // the board, crown and indicator can update.
            AI(4).ioPlayerData.AddPoints(900, true);
            AI(4).snakeModule.MoveSnakeToImmediate(new Vector3(0f, 0f, 25f));
            play.Do("seconds 1.2");
            Assert.EndsWith(" " + AI(4).ioPlayerData.playerName, Text("ScoreBoardLabel0"));
            string[] rows = Enumerable.Range(0, 6).Select(i => Text("ScoreBoardLabel" + i)).ToArray();
            // Each row begins with its percentage. The text before the first % is parsed with the
            // invariant culture, so the dot is the decimal separator, and the values must run in
            // descending order.
            float[] ratios = rows.Select(r => float.Parse(r.Split('%')[0], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(ratios.OrderByDescending(r => r), ratios);
            CrownModuleCyborg crown = AI(4).snakeHeadModule.crownModuleCyborg;
            Assert.Same(crown, CrownModuleCyborg.lastActiveInstance);
            Assert.True(crown.gameObject.activeInHierarchy);
            Assert.True(OffScreenIndicatorCyborg.instance.isShown);
            Assert.Same(Head(AI(4)), OffScreenIndicatorCyborg.instance.target);
            // 40 units ahead of the local head puts the leader off screen; 3 units ahead brings it
            // back into view.
            AI(4).snakeModule.MoveSnakeToImmediate(Head(Local).position + new Vector3(0f, 0f, 40f));
            play.Do("frames 1");
            Assert.True(OffScreenIndicatorCyborg.instance.IsTargetOffScreen);
            AI(4).snakeModule.MoveSnakeToImmediate(Head(Local).position + new Vector3(0f, 0f, 3f));
            play.Do("frames 1");
            Assert.False(OffScreenIndicatorCyborg.instance.IsTargetOffScreen);
        }
    }
}
