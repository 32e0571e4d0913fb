/*
 * Handles a snake's death and its return to play. DestroySnakeAndRespawnPlayerActions is the entry
 * point for every hit. It ignores hits while losing is off, during invincibility, or when the
 * snake is already destroyed. Otherwise it credits the killer and then takes one of three paths:
 * it schedules a delayed AI respawn, places an AI again at once, or runs the local player's loss
 * flow through the second-chance offer, the loss screen and back to the menu. The isDestroyed flag
 * is set on each accepted hit and cleared by ResetLostStatus, MoveSnakeToNewPosition or
 * MoveSnakeOutOfBounds, so repeated hits do nothing until the snake is placed again.
 */
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.managers.voodoo;
using I2.Loc;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeDestroyerModule : MonoBehaviour
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this component. It tells
        /// LocalPlayerPlayButtonActions whether the first run has already started.
        /// </summary>
        public static bool playButtonWasPressed = false;
        public SnakeRefsCore snakeRefsCore;
        /// <summary>
        /// When set, a hit still marks the snake destroyed but returns before any kill credit,
        /// respawn or loss handling. The snake then stays flagged.
        /// </summary>
        public bool testDisableDestroyingPlayer;
        public LayerMask snakesLayerMask;

        /// <summary>
        /// When false, hits return before isDestroyed is touched, so the snake stays fully live.
        /// </summary>
        public bool losingEnabled = true;

        /// <summary>
        /// Tweening only changes the outcome when the victim is an AI. This flag is the fallback
        /// used when the destroyer is null or is not the local player.
        /// </summary>
        [Tooltip("False means only tweening local player kills")]
        public bool tweenAllKills;
        /// <summary>
        /// Set on each accepted hit. Read by SnakeHeadCollision to skip contacts with snakes that
        /// are already dead.
        /// </summary>
        public bool isDestroyed;

        /// <summary>
        /// Reused result buffer for Physics.OverlapSphereNonAlloc in MoveSnakeToNewPosition. The
        /// hit count never exceeds its length, so it needs at least one slot, or every point reads
        /// as clear.
        /// </summary>
        [NotReorderable]
        public Collider[] colliders;
        [Header("Public for debug")]
        public int beforeDestroyedKillCount;
        public long beforeDestroyedPoints;
        public float beforeDestroyedProgressRatio;

        /// <summary>
        /// While isInvincible is true, hits return without setting isDestroyed. It is set by
        /// MakeInvinsibleFor and cleared by its timer or by CancelInvinsible.
        /// </summary>
        [Header("Invincible")]
        public bool isInvincible;
        Timer invincibleTimer;
        Timer aiRespawnTimer;
        /// <summary>
        /// Clear-zone radius around a spawn point. It is compared as a square, so 8 becomes 64.
        /// </summary>
        public float nearbyPlayerRadius = 8f;

        [Header("Tween kill")]
        [TextArea]
        public string note = "Tween Kill needs to be fixed - doced in one note -> snakeIO -> implementation -> tweening kill";
        /// <summary>
        /// Seconds a tweened AI kill stays paused and visible before the delayed respawn runs.
        /// </summary>
        public float respawnAIAfter = 2.5f;

        /// <summary>
        /// Guard order matters. Losing switched off, invincibility and an earlier hit all return
        /// before isDestroyed is set, while the test flag returns after it. The killer is credited
        /// before the victim is reset, and then the branch depends on the victim's playerType.
        /// </summary>
        [EditorButton]
        public void DestroySnakeAndRespawnPlayerActions(bool createEnergy = true, SnakeRefsCore destroyerSnake = null)
        {
            if (!losingEnabled)
            {
                Debug.Log("LOSING IS DISABLED, WONT LOSE");
                return;
            }
            if (isInvincible) { return; }
            if (isDestroyed) { return; }
            isDestroyed = true;

            if (testDisableDestroyingPlayer) { return; }

            // A null destroyerSnake gives nobody kill credit, and the tween choice stays at
            // tweenAllKills.
            if (destroyerSnake != null)
            {
                destroyerSnake.snakeKillModule.RegisterKill(snakeRefsCore);
            }

            bool shouldTweenKill = tweenAllKills;
            if (destroyerSnake != null)
            {
                if (destroyerSnake.IsLocalPlayer())
                {
                    shouldTweenKill = true;
                }
            }

            // AI victims get no UI. A tweened kill leaves the snake paused where it died while its
            // parts pulse. An untweened one is removed and placed elsewhere at once.
            if (snakeRefsCore.playerType == PlayerType.AI)
            {
                if (shouldTweenKill)
                {
                    if (createEnergy)
                    {
                        snakeRefsCore.snakeSizeModule.CreateEnergy();
                    }

                    snakeRefsCore.snakeVFXModule.KillPulseBodyParts();
                    snakeRefsCore.snakeController.PauseSnake();

                    // Cancelling first leaves at most one pending respawn timer for this snake.
                    Timer.Cancel(aiRespawnTimer);
                    aiRespawnTimer = Timer.Register(respawnAIAfter, () =>
                    {
                        // Trims the body to respawnSize before the size and points reset. The
                        // pulse tweens are then cleared so the snake comes back at normal scale.
                        snakeRefsCore.snakeSizeModule.CutAllPartsFrom(snakeRefsCore.snakeSizeModule.respawnSize);
                        snakeRefsCore.snakeSizeModule.ResetSnakeSizeAndAllParamsAndPoints();

                        snakeRefsCore.snakeVFXModule.ResetTweensAndScale();

                        // A snake on Timeline movement is parked far off the map and stays paused.
                        // Any other snake gets a clear spawn point and resumes.
                        if (snakeRefsCore.snakeController.movementType != SnakeController.MovementTypeEnum.Timeline)
                        {
                            MoveSnakeToNewPosition();
                            snakeRefsCore.snakeController.UnPauseSnake();
                        }
                        else
                        {
                            MoveSnakeOutOfBounds();
                        }
                    }, null, false, false, this);
                }
                else
                {
                    // Untweened AI death. MoveSnakeToNewPosition ends with ResetLostStatus, so the
                    // snake can be hit again straight away.
                    snakeRefsCore.snakeSizeModule.DestroyPlayerAndCreateEnergy(createEnergy, true);
                    MoveSnakeToNewPosition();
                }
            }
            else
            {
                // Any victim that is not an AI goes through the loss flow, which expects the local
                // player.
                ManagersRefs.instance.vibrationManagerSnakeIO.DestroyedVibrate();

                // Read before DestroyPlayerAndCreateEnergy runs, so the values describe the
                // finished run. For example, a kill count of 3 becomes the label "x3".
                beforeDestroyedKillCount = snakeRefsCore.ioPlayerData.KillCount;
                beforeDestroyedPoints = snakeRefsCore.ioPlayerData.GetPoints();
                beforeDestroyedProgressRatio = ManagersRefs.instance.progressAndScoreManager.GetProgressRatioFromPoints(beforeDestroyedPoints);
                string killCountString = "x" + snakeRefsCore.ioPlayerData.KillCount;

                snakeRefsCore.snakeSizeModule.DestroyPlayerAndCreateEnergy(createEnergy, false);
                // Detaching the camera and teleporting the snake far off and pausing it takes it
                // out of play while the menus are up. isDestroyed stays set on this path.
                CameraFollowCyborg.instance.target = null;
                CameraFollowCyborg.instance.enabled = false;
                snakeRefsCore.snakeModule.MoveSnakeToImmediate(new Vector3(10000f, 10000f, 10000f));
                snakeRefsCore.snakeController.PauseSnake();

                // Both analytics calls get the same ratio at different scales. For example,
                // 0.45678 is sent as 4567 after the int cast truncates it, and as 45.678.
                float progressRatio = ManagersRefs.instance.progressAndScoreManager.GetProgressRatio();
                string progressString = Assets.com.cyborgAssets.utils.strings.StringFormatterCyborg.GetPercentage_DD_FF(progressRatio);
                string playerName = snakeRefsCore.ioPlayerData.playerName;
                float bestProgressRatio = ManagersRefs.instance.progressAndScoreManager.GetBestRatio();
                string bestProgressString = Assets.com.cyborgAssets.utils.strings.StringFormatterCyborg.GetPercentage_DD_FF(bestProgressRatio);

                AnalyticsManagerSnakeIO.LogGameEndVoodoo((int)(progressRatio * 10000));
                AnalyticsManagerSnakeIO.LogGameEndOurs(progressRatio * 100f);

                // The offer screen has three outcomes: watching the ad, continuing, or its timer
                // running out. Every outcome except a fully watched ad ends in LostGUIAndActions.
                bool isSecondChanceAvailable = ManagersRefs.instance.secondChanceManager.IsSecondChanceAvailable();
                if (isSecondChanceAvailable)
                {
                    OMGUI_SnakeIO_SecondChance.instance.ShowGUI(5f, 5f,
                    () =>
                    {
                        ManagersRefs.instance.voodooSauceManagerSnakeIO.ShowRewardedVideo((playerWatchedAdFully) =>
                        {
                            if (playerWatchedAdFully)
                            {
                                ManagersRefs.instance.secondChanceManager.RewardedAdWatchedActions();
                            }
                            else
                            {
                                OneMethodGUITopNotification.instance.ShowNotificationDefaultDuration(OneMethodGUITopNotification.instance.emptySprite, "Ad was cancelled");
                                LostGUIAndActions(killCountString, progressRatio, progressString, playerName, bestProgressRatio, bestProgressString);
                            }
                        });
                    },
                    () =>//continue
                    {
                        LostGUIAndActions(killCountString, progressRatio, progressString, playerName, bestProgressRatio, bestProgressString);
                    },
                    () => //timer ran out
                    {
                        Debug.LogFormat("timer ran out");
                        LostGUIAndActions(killCountString, progressRatio, progressString, playerName, bestProgressRatio, bestProgressString);
                    }
                    , true, true, true
                    );
                }
                else
                {
                    Debug.LogFormat("no second chance is available");
                    LostGUIAndActions(killCountString, progressRatio, progressString, playerName, bestProgressRatio, bestProgressString);
                }
            }

            if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
            {
                CameraFollowCyborg.instance.ShakeCameraLoss();
            }

            // Without a second chance, LostGUIAndActions has already run and zeroed the points
            // before this save. While the offer is showing, the save comes first and the reset
            // follows later from a callback.
            if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
            {
                ManagersRefs.instance.saveManagerSnakeIO.SaveAllData();
            }
        }

        void RewardedAdCallback(bool playerWatchedAdFully)
        {

        }

        /// <summary>
        /// Shows the loss screen and ends the local player's run. The arguments were captured
        /// before destruction, so the screen and the later menu show the finished run even though
        /// the points are zeroed at the end of this method. Calling it for a non-local snake logs
        /// an error and pauses the editor through Debug.Break.
        /// </summary>
        void LostGUIAndActions(string killCountString, float progressRatio, string progressString, string playerName, float bestProgressRatio, string bestProgressString)
        {
            if (!snakeRefsCore.IsLocalPlayer())
            {
                Debug.LogError("This SHOULD ONLY BE CALLED FROM LOCAL PLAYER !!!");
                Debug.Break();
            }
            string middleText = ScriptLocalization.UI_Loss_NeverGiveUp;

            string bottomText = ScriptLocalization.UI_Loss_TapToRestart;

            // The flag is cleared once shown, so the next loss in this scene falls back to the
            // localized text.
            bool isNewHighscore = OLScoreManager.instance.isNewHighscoreInScene;
            if (isNewHighscore)
            {
                middleText = "New Highscore!";
                OLScoreManager.instance.isNewHighscoreInScene = false;
            }

            OMGUI_SnakeIO_LossScreenTapToRestart.instance.ShowGUI
            ( 
                middleText, 
                progressString, 
                bottomText, 
                progressRatio, 
                () => // on press any key to continue
                {
                    // Runs only after the player taps and the interstitial's callback fires. Then
                    // the in-game bars are hidden and the menu comes back.
                    ManagersRefs.instance.voodooSauceManagerSnakeIO.ShowInterstitial(() =>
                    {
                        OneMethodGUILevelProgressBar.instance.HideGUI();
                        OMGUI_SnakeIO_InGameScoreBoard.instance.HideGUI();
                        // The parameterless ShowGUI keeps the play button's listener; the labels are set here.
                        OMGuiSnakeIOMainMenu.instance.ShowGUI();
                        OMGuiSnakeIOMainMenu.instance.bestProgressValueLabel.text = bestProgressString;
                        OMGuiSnakeIOMainMenu.instance.playerNameInputField.text = playerName;
                        OMGuiSnakeIOMainMenu.instance.progressSlider.value = bestProgressRatio;
                        ManagersRefs.instance.tipsManagerSnakeIO.ShowNextLabel();
                        ManagersRefs.instance.menuSnakeManager.ShowMenuSnakeActions();
                    });
                },
                killCountString);

            // These resets run as soon as the loss screen is shown, not on tap, so the points are
            // already zero while the screen is up.
            snakeRefsCore.snakeSizeModule.ResetSnakeSizeAndAllParamsAndPoints();
            ManagersRefs.instance.localPlayer.ioPlayerData.SetPoints(0);
            ManagersRefs.instance.progressAndScoreManager.UpdatePlayerScore(0);

            // Sends the ratio scaled by 10000, the same scale as the first game-end analytics
            // event.
            VoodooSauceManagerSnakeIO.OnGameFinished(progressRatio * 10000);
        }

        /// <summary>
        /// Starts a run from the menu by applying the ground and shop skins and pointing the camera
        /// at the head. On the first press the snake is left where it stands. Every later press
        /// moves it to a clear point (which clears isDestroyed), recentres the camera, resumes
        /// movement and lets the second chance be offered again.
        /// </summary>
        [EditorButton]
        public void LocalPlayerPlayButtonActions()
        {
            snakeRefsCore.managersRefs.groundSkinsManager.LocalPlayerPlayButtonActions();
            snakeRefsCore.snakeSkinModule.ApplySelectedShopSkin(true);

            CameraFollowCyborg.instance.target = snakeRefsCore.snakeHeadModule.transform;
            CameraFollowCyborg.instance.enabled = true;

            if (!playButtonWasPressed)
            {
                playButtonWasPressed = true;
                //DO NOT MOVE PLAYER, HE IS ALREADY AT POSITION FROM FIRST GAME
            }
            else
            {
                MoveSnakeToNewPosition();
                CameraFollowCyborg.instance.ResetOffsetAndReposition();
                snakeRefsCore.snakeController.UnPauseSnake();

                ManagersRefs.instance.secondChanceManager.ResetSecondChanceUsedThisRun();
            }
        }

        /// <summary>
        /// Each call replaces the running timer, so the latest duration wins. For example, a 2 s
        /// call followed 1 s later by a 0.5 s call ends invincibility 1.5 s after the first call.
        /// </summary>
        public void MakeInvinsibleFor(float duration = 2f)
        {
            isInvincible = true;
            Timer.Cancel(invincibleTimer);
            invincibleTimer = Timer.Register(duration, new Action(()=>{
                isInvincible = false;
            }), null, false, false, this);
        }

        /// <summary>
        /// Also drops the pending timer, so it can't switch anything later.
        /// </summary>
        [EditorButton]
        public void CancelInvinsible()
        {
            isInvincible = false;
            Timer.Cancel(invincibleTimer);
        }

        /// <summary>
        /// Keeps the y of a random spawn point but sets x and z to 10000, parking the snake far off
        /// the map. Used by the Timeline respawn, where isDestroyed is cleared while the snake
        /// stays paused.
        /// </summary>
        void MoveSnakeOutOfBounds()
        {
            Vector3 newPosShouldBeHidden = ManagersRefs.instance.EnergySpawnManager.GetRandomPosition();
            newPosShouldBeHidden.x = 10000f;
            newPosShouldBeHidden.z = 10000f;
            snakeRefsCore.snakeModule.MoveSnakeToImmediate(newPosShouldBeHidden);

            isDestroyed = false;
        }

        // This method is your main entry point for moving a snake in a safe way w/o nearby players or walls
        [EditorButton]
        public void MoveSnakeToNewPosition(int positionsChecksCount = 100)//to AI RESPAWN
        {
            // Draws up to positionsChecksCount random points. The local player needs a point with
            // no collider on snakesLayerMask within nearbyPlayerRadius. An AI accepts any point
            // where the local player's head is outside that radius, even if other snakes are near.
            // If every check fails, the point drawn after the last check is used unchecked. Either
            // way the method ends with ResetLostStatus.
            Vector3 newPos = ManagersRefs.instance.EnergySpawnManager.GetRandomPosition();
            float sqrRadius = nearbyPlayerRadius * nearbyPlayerRadius;

            //we have like 100 tries, then we just teleport
            for (int i = 0; i < positionsChecksCount; i++)
            {
                int count = Physics.OverlapSphereNonAlloc(newPos, nearbyPlayerRadius, colliders, snakesLayerMask);
                if (count <= 0)
                {
                    // no nearby players -> all good
                    break;
                }

                if (snakeRefsCore.playerType == PlayerType.AI)
                {
                    var nearbyLocalPlayer = false;
                    Transform localHead = ManagersRefs.instance.localPlayer.snakeHeadModule.transform;
                    Vector3 posNewToLocalPlayer = localHead.position - newPos;
                    // Squared distances avoid a square root. With radius 8, a head 7 units away
                    // gives 49 < 64, which rejects the point.
                    float posNewToLocalPlayerSqrMag = posNewToLocalPlayer.sqrMagnitude;
                    if (posNewToLocalPlayerSqrMag < sqrRadius)
                    {
                        nearbyLocalPlayer = true;
                    }

                    if (nearbyLocalPlayer == false)
                    {
                        break;
                    }
                }
                

                // select a new one and try again
                newPos = ManagersRefs.instance.EnergySpawnManager.GetRandomPosition();
            }

            snakeRefsCore.snakeModule.MoveSnakeToImmediate(newPos);

            ResetLostStatus();
        }

        public void ResetLostStatus()
        {
            isDestroyed = false;
        }
    }
}
