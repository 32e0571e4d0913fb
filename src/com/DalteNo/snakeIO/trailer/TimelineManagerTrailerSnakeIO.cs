/*
 * Drives a trailer recording: it switches snakes to timeline-driven movement, holds them paused
 * for a delay, then turns off gameplay GUI and notifications, binds each snake's animator to a
 * track of the chosen timeline asset and restarts the PlayableDirector. Start or an editor button
 * calls StartTimelineWithDelay, which sets a one-shot timer for StartTimelineImmediate and a
 * repeating 0.15 s timer that keeps pausing snakes until the start fires. StartTimelineImmediate
 * splits snakes into the local player and AI snakes sorted by aiOrder, so list entry i of the
 * timeline data, root track i+2 and the i-th sorted AI snake belong together. The allSnakes field
 * is shared: Start fills it and StartTimelineImmediate merges in snakes found later.
 */
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.ioGames.crown;
using Assets.com.cyborgAssets.packs.ioPack.eat;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.cyborg3dParty.offscreenIndicator;
using Assets.com.DalteNo.snakeIO.managers;
using UnityEngine;
using UnityEngine.Playables;
using Assets.com.DalteNo.snakeIO.snake;
using System.Collections.Generic;
using System;
using System.Linq;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using UnityEngine.Timeline;

namespace Assets.com.DalteNo.snakeIO.trailer
{
    public class TimelineManagerTrailerSnakeIO : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake only when isSimpleSingleton is true; with several instances the last one to
        /// wake wins.
        /// </summary>
        public static TimelineManagerTrailerSnakeIO instance;

        public bool isSimpleSingleton = true;

        /// <summary>
        /// Checked once in Start; true puts every moving snake into timeline movement before any
        /// delay starts.
        /// </summary>
        public bool startTimelineMode;
        /// <summary>
        /// Checked once in Start; true schedules playback after editorWait or deviceWait.
        /// </summary>
        public bool autoPlayTimelineAfterDelay;
        public bool autoApplyTrailerSkins = true;
        public bool autoApplyTrailerSkinsLocalPlayer;
        /// <summary>
        /// When true, snakes flagged deActivateInTimelineMode, including AI snakes past the end of
        /// the timeline list, are hidden at playback start.
        /// </summary>
        public bool autoDeactivateTargetSnakes = true;
        public bool whiteOutlineEnabled;
        public bool localPlayerMaxSpeed = true;

        [Header("GUI")]
        public bool disableArrow = true;
        public bool disableGUI = true;
        public bool disableHighscoreTopNotification = true;
        public bool disableSkinUnlockedTopNotification = true;

        [Header("Other")]
        public bool autoClearEnergy = true;
        /// <summary>
        /// Copied into the energy spawn delay only when running in the editor.
        /// </summary>
        public float editorEnergyDelay;
        public bool disableDefaultGroundSkin = true;
        public bool disableRandomGroundSkin = true;
        public bool disableCrown = true;
        public bool flashingKillerBodyEnabled;
        /// <summary>
        /// When true, every snake's size state is reset and its maxScale capped at 1 at playback
        /// start.
        /// </summary>
        public bool fixateSnakeSizeLevel = true;
        public Vector3 targetScale = Vector3.one * 1.5f;

        [Header("Particles")]
        public bool overrideParticlesCount = true;
        public int energyParticlesCount = 10;
        public int explodyBodyParticlesCount = 10;

        /// <summary>
        /// Seconds before playback when the parameterless StartTimelineWithDelay runs outside the
        /// editor; editorWait replaces it inside the editor.
        /// </summary>
        public float deviceWait = 10;
        public float editorWait = 0.5f;

        [Header("i think this solves a bug, where if enemy respawns after 2 seconds, the ai keeps moving")]
        public float record_enemyRespawnAfter = 0.2f;

        [Header("playback mode")]
        public float playback_enemyRespawnAfter = 2.5f;



        [Header("Main")]
        public PlayableDirector playableDirector;
        public TimelineSO_SnakeIO targetTimelineSO;
        public TrailerManager trailerManager;

        [Header("Record mode")]
        public bool recordMode;

        [Header("Public for debug")]
        public GameObject[] allSnakes;

        /// <summary>
        /// One-shot timer that calls StartTimelineImmediate; cancelled and replaced on each new
        /// delayed start, so only the latest request fires.
        /// </summary>
        Timer startTimelineTimer;
        /// <summary>
        /// Repeating timer that re-applies timeline mode and the pause while waiting; cancelled
        /// when playback starts or a new delay is requested.
        /// </summary>
        Timer PauseSnakesTimer;


        private void Awake()
        {
            // poor-man's singleton:
            if (isSimpleSingleton)
            {
                instance = this;
            }

            // Found by tag, so the scene needs a ManagersRefs-tagged object with that component.
            // The ground-skin flags are set here and again in StartTimelineImmediate.
            ManagersRefs managersRefs = GameObject.FindGameObjectWithTag("ManagersRefs").GetComponent<ManagersRefs>();
            if (disableDefaultGroundSkin)
            {
                managersRefs.groundSkinsManager.disableDefaultSkinSystem = true;
            }
            if (disableRandomGroundSkin)
            {
                managersRefs.groundSkinsManager.disableRandomSkinSystem = true;
            }
        }


        private void Start()
        {
            // Cached before any mode change; StartTimelineImmediate later merges in snakes
            // returned since.
            allSnakes = trailerManager.GetAllSnakes();
            if (startTimelineMode)
            {
                TimeLineModeEnable();
            }

            if (autoPlayTimelineAfterDelay)
            {
                StartTimelineWithDelay();
            }
        }

        /// <summary>
        /// Sets Timeline movement when enableIt is true, otherwise AI, with the local player going
        /// back to virtualJoystick. The local array shadows the field, so snakes spawned after
        /// Start are included.
        /// </summary>
        void TimeLineModeEnable(bool enableIt = true)
        {

            GameObject[] allSnakes = trailerManager.GetAllSnakes();
            SnakeRefsCore firstSnake = allSnakes[0].GetComponent<SnakeRefsCore>();
            SnakeController.MovementTypeEnum newMovementType = SnakeController.MovementTypeEnum.Timeline;
            if (!enableIt)
            {
                newMovementType = SnakeController.MovementTypeEnum.AI;
            }

            for (int i = 0; i < allSnakes.Length; i++)
            {
                SnakeRefsCore snake = allSnakes[i].GetComponent<SnakeRefsCore>();
                // A snake with no movement keeps it, so GetSnakesListAndLocalPlayer leaves it out.
                if (snake.snakeController.movementType == SnakeController.MovementTypeEnum.none)
                {
                    continue;
                }
                snake.snakeController.movementType = newMovementType;
                if (!enableIt && snake.IsLocalPlayer())
                {
                    snake.snakeController.movementType = SnakeController.MovementTypeEnum.virtualJoystick;
                }
            }
        }


        /// <summary>
        /// Uses the first snake's mode as the current state: if it is Timeline every snake is
        /// switched back, otherwise timeline mode is switched on. A first snake with movement type
        /// none never reads as Timeline, so then the toggle only enables.
        /// </summary>
        [EditorButton]
        public void TimelineSnakeControllerModeToggle()
        {
            if (!Application.isPlaying)
            {
                Debug.LogFormat("Not playing, will return");
                return;
            }

            GameObject[] allSnakes = trailerManager.GetAllSnakes();
            SnakeRefsCore firstSnake = allSnakes[0].GetComponent<SnakeRefsCore>();
            bool isTimeline = firstSnake.snakeController.movementType == SnakeController.MovementTypeEnum.Timeline;

            TimeLineModeEnable(!isTimeline);

            Debug.LogFormat("Timeline snake controller mode enabled ={0}", !isTimeline);
        }


        [EditorButton]
        public void S_PauseAllSnakes()
        {
            trailerManager.PauseGameToggle(true, true);
        }

        [EditorButton]
        public void StartTimelineWithDelay()
        {
            Timer.Cancel(startTimelineTimer);
            // With the default values this gives 0.5 s in the editor and 10 s on a device.
            float delay = deviceWait;
            if (Application.isEditor)
            {
                delay = editorWait;
            }
            StartTimelineWithDelay(delay);
        }

        /// <summary>
        /// Snakes are switched to timeline mode and paused at once, and the two timers cover the
        /// wait; both are cancelled first so repeated calls do not stack.
        /// </summary>
        public void StartTimelineWithDelay(float _delay)
        {
            if (!Application.isPlaying)
            {
                Debug.LogFormat("Not playing, will return");
                return;
            }
            TimeLineModeEnable();
            S_PauseAllSnakes();


            Timer.Cancel(startTimelineTimer);
            Timer.Cancel(PauseSnakesTimer);

            Debug.LogFormat("Starting timeline in{0}", _delay);
            // Fires once after _delay seconds; any earlier pending start was cancelled above.
            startTimelineTimer = Timer.Register(_delay, StartTimelineImmediate, null, false, true, this);

            // in some cases, some snakes remain active, therefore we call this function each 0.15 seconds    - 2022 2 26
            PauseSnakesTimer = Timer.Register(0.15f, () =>
            {
                TimeLineModeEnable();
                S_PauseAllSnakes();
            }, null, true, true, this);
        }


        // Start timeline
        public void StartTimelineImmediate()
        {
            if (!Application.isPlaying)
            {
                Debug.LogFormat("Not playing, will return");
                return;
            }
            // Cancelling the pause timer first stops it from pausing snakes again after they are
            // unpaused below.
            Timer.Cancel(PauseSnakesTimer);
            // Drops entries whose snake was destroyed (Unity null) and adds snakes now listed by
            // trailerManager; Union keeps each GameObject once.
            allSnakes = allSnakes.Where(x => x != null).Union(trailerManager.GetAllSnakes()).ToArray();
            TimeLineModeEnable();

            if (overrideParticlesCount)
            {
                ManagersRefs.instance.vFXParticlesManager.SnakeIO_CollectEnergy.particlesCount = energyParticlesCount;
                ManagersRefs.instance.vFXParticlesManager.SnakeIO_ExplodeBodyPart.particlesCount = explodyBodyParticlesCount;
            }

            if (disableArrow)
            {
                trailerManager.ArrowToggleSpecific(true);
            }

            if (disableGUI)
            {
                trailerManager.GUIFPSCounterToggleSpecific(true);
                trailerManager.GUIGameToggleSpecific(true);
            }

            // Offscreen indicator and scoreboard updates are stopped on every start, not through a
            // flag.
            ManagersRefs.instance.scoreBoardManagerSnakeIO.enableOffscreenIndicator = false;
            ManagersRefs.instance.scoreBoardManagerSnakeIO.CancelUpdateTimer__________TrailerONLY();
            OffScreenIndicatorCyborg.instance.Hide();
            TrailerRefs.instance.tutorialCanvas.SetActive(false);

            if (!VoodooSauce.IsPremium())
            {
                VoodooSauce.EnablePremium();
            }

            OMGUI_SnakeIO_BannerAdBlackBar.instance.HideGUI();

            // Repeats the Awake settings, this time through ManagersRefs.instance.
            if (disableDefaultGroundSkin)
            {
                ManagersRefs.instance.groundSkinsManager.disableDefaultSkinSystem = true;
            }

            if (disableRandomGroundSkin)
            {
                ManagersRefs.instance.groundSkinsManager.disableRandomSkinSystem = true;
            }

            if (disableCrown)
            {
                ManagersRefs.instance.scoreBoardManagerSnakeIO.disableCrownSystem = true;
                // Only the last active crown object is hidden; the null check covers a scene where
                // no crown has been active.
                if (CrownModuleCyborg.lastActiveInstance != null)
                {
                    CrownModuleCyborg.lastActiveInstance.gameObject.SetActive(false);
                }
            }

            if (autoClearEnergy)
            {
                trailerManager.EnergyRecycleAll();
            }

            // Device builds keep the spawn manager's own delay.
            if (Application.isEditor)
            {
                ManagersRefs.instance.EnergySpawnManager.energySpawnDelay = editorEnergyDelay;
            }

            if (disableHighscoreTopNotification)
            {
                OLScoreManager.instance.showTopNotificationOnHighscore = false;
            }

            if (disableSkinUnlockedTopNotification)
            {
                ManagersRefs.instance.shopItems.autoShowAchievementTopNotification = false;
            }

            // Purpose: we need to setup animators manually, according to the saved timeline      - 2022 2 2
            GetSnakesListAndLocalPlayer(out List<SnakeRefsCore> snakesNoLocalPlayer, out SnakeRefsCore localPlayer);

            // Apply time line so at measurements so
            for (int i = 0; i < snakesNoLocalPlayer.Count; i++)
            {
                // The i-th AI snake by aiOrder gets list entry i. Snakes past the end of the list
                // get no data and are flagged for hiding; with 6 AI snakes and 4 entries, snakes 4
                // and 5 are flagged.
                SnakeRefsCore snake = snakesNoLocalPlayer[i];


                if (i >= targetTimelineSO.list.Count)
                {
                    snake.timelineModule.deActivateInTimelineMode = true;
                    continue;
                }
                TimelineSnakeSO_SnakerIO timelineSO = targetTimelineSO.list[i];
                snake.timelineModule.ApplyTimelineSnakeSO(timelineSO);

            }
            // Needs a local player among allSnakes; its data comes from
            // localPlayer_TimelineSnakeSO, not from the AI list.
            localPlayer.timelineModule.ApplyTimelineSnakeSO(targetTimelineSO.localPlayer_TimelineSnakeSO);


            // Bound after the data is applied and before the director restarts, so the restart
            // plays with these animators.
            BindAnimatorsToTimeline(snakesNoLocalPlayer, localPlayer);

            for (int i = 0; i < allSnakes.Length; i++)
            {
                // Covers all snakes, including those with movement type none that the split above
                // left out.
                SnakeRefsCore snake = allSnakes[i].GetComponent<SnakeRefsCore>();

                Vector3 startPosition = snake.timelineModule.positionAwake;
                Quaternion startRotation = snake.timelineModule.rotationAwake;

                if (recordMode)
                {
                    snake.SnakeDestroyerModule.respawnAIAfter = record_enemyRespawnAfter;
                }
                else
                {
                    snake.SnakeDestroyerModule.respawnAIAfter = playback_enemyRespawnAfter;
                }

                if (fixateSnakeSizeLevel)
                {
                    snake.snakeSizeModule.ResetSnakeSizeAndAllParamsAndPoints();
                }

                // Unpause first, then set the timeline point, body, look-at point and head to the
                // same start pose so they agree before the director moves the timeline point.
                snake.snakeController.UnPauseSnake();
                snake.timelinePoint.position = startPosition;
                snake.timelinePoint.rotation = startRotation;
                snake.snakeModule.MoveSnakeToImmediate(startPosition);
                Debug.LogFormat("----------i = {0}  - startPosition = {1}", i, startPosition);
                snake.snakeModule.pointToLookAtGradually.position = snake.timelinePoint.position;
                snake.snakeModule.pointToLookAtGradually.rotation = snake.timelinePoint.rotation;
                snake.snakeHeadModule.transform.rotation = startRotation;
                snake.snakeHeadModule.transform.rotation = startRotation;
                // Every snake is activated here; the step at the end of the loop hides the flagged
                // ones again.
                snake.gameObject.SetActive(true);

                if (whiteOutlineEnabled)
                {
                    snake.snakeOutlineModule.EnableAndTryAddOutline();
                }
                else
                {
                    snake.snakeOutlineModule.DisableOutline();
                }

                // AI snakes and the local player have separate switches for the trailer skin; with
                // the defaults only AI snakes get it.
                if (snake.IsAI())
                {
                    if (autoApplyTrailerSkins)
                    {
                        snake.timelineModule.TryApplySkinDefault();
                    }
                }
                else
                {
                    if (autoApplyTrailerSkinsLocalPlayer)
                    {
                        snake.timelineModule.TryApplySkinDefault();
                    }
                }

                // Speed and maximum speed both take the timeline module's speed.
                snake.snakeModule.Speed = snake.timelineModule.speed;
                snake.snakeModule.maximumSpeed = snake.timelineModule.speed;
                if (fixateSnakeSizeLevel)
                {
                    snake.snakeSizeModule.maxScale = 1;
                }

                snake.snakeKillModule.flashAllSnakeBodiesWhite = flashingKillerBodyEnabled;
                snake.snakeKillModule.flashPlayerBodyWhite = flashingKillerBodyEnabled;


                // new size system 17 may 2022
                snake.snakeSizeModule.maxLength = snake.timelineModule.maxLength;
                // The body is cut back from index 1 and rebuilt with timelineLength calls to
                // AddBodyPart; a timelineLength of 60 adds 60 parts, whatever the snake had grown
                // to before.
                snake.snakeSizeModule.CutAllPartsFrom(1);
                for (int j = 0; j < snake.timelineModule.timelineLength; j++)
                {
                    snake.snakeSizeModule.AddBodyPart();
                }

                // Deactivate snakes if desired
                if (autoDeactivateTargetSnakes)
                {
                    // Flagged snakes, such as AI snakes past the end of the timeline list, end up
                    // hidden; the rest stay active.
                    bool deactivate = snake.timelineModule.deActivateInTimelineMode;
                    snake.gameObject.SetActive(!deactivate);
                }
            }


            // Rewinds to 0, stops, evaluates the first frame and plays, so a director that was
            // already running restarts from the beginning with the new bindings.
            playableDirector.time = 0;
            playableDirector.Stop();
            playableDirector.Evaluate();
            playableDirector.Play();
        }

        /// <summary>
        /// Root tracks are read in asset order: track 0 is skipped, track 1 drives the local player
        /// and tracks from 2 on drive the sorted AI snakes, one each. With 5 tracks and 2 AI
        /// snakes, tracks 2 and 3 are bound and track 4 stays unbound; AI snakes beyond the track
        /// count get no binding. The asset needs at least two root tracks.
        /// </summary>
        void BindAnimatorsToTimeline(List<SnakeRefsCore> snakesNoLocalPlayer, SnakeRefsCore localPlayer)
        {
            TimelineAsset timelineAsset = targetTimelineSO.timelineAsset;
            var rootTracks = timelineAsset.GetRootTracks();
            var trackList = new List<TrackAsset>(rootTracks);
            // skip default enabler track
            var trackListSkipped = new List<TrackAsset>();
            for (int i = 2; i < trackList.Count; i++)
            {
                trackListSkipped.Add(trackList[i]);
            }

            for (int i = 0; i < trackListSkipped.Count; i++)
            {
                TrackAsset track = trackListSkipped[i];
                Debug.LogFormat("track = {0}, name = {1}", track.ToString(), track.name);
                if (i < snakesNoLocalPlayer.Count)
                {
                    playableDirector.SetGenericBinding(track, snakesNoLocalPlayer[i].timelineModule.animatorMine);
                }
            }
            playableDirector.SetGenericBinding(trackList[1], localPlayer.timelineModule.animatorMine);

        }

        /// <summary>
        /// Swaps in the new timeline data and asset before scheduling, so the later start applies
        /// and binds from timelineSO.
        /// </summary>
        public void StartTimelineWithDelay(float _delay, TimelineSO_SnakeIO timelineSO)
        {
            targetTimelineSO = timelineSO;
            playableDirector.playableAsset = timelineSO.timelineAsset;
            StartTimelineWithDelay(_delay);
        }

        /// <summary>
        /// If several snakes report as local player the last one is kept; if none does, localPlayer
        /// stays null.
        /// </summary>
        void GetSnakesListAndLocalPlayer(out List<SnakeRefsCore> snakesNoLocalPlayer, out SnakeRefsCore localPlayer)
        {
            snakesNoLocalPlayer = new List<SnakeRefsCore>();
            localPlayer = null;
            for (int i = 0; i < allSnakes.Length; i++)
            {
                SnakeRefsCore snake = allSnakes[i].GetComponent<SnakeRefsCore>();
                if (snake.IsLocalPlayer())
                {
                    localPlayer = snake;
                    continue;
                }

                if (snake.snakeController.movementType == SnakeController.MovementTypeEnum.none)
                {
                    continue;
                }
                snakesNoLocalPlayer.Add(snake);
            }

            // Ordered by aiOrder so the position here matches the timeline list and track order;
            // List.Sort is not stable, so equal aiOrder values have no fixed order.
            snakesNoLocalPlayer.Sort((a, b) =>
            {
                return a.timelineModule.aiOrder.CompareTo(b.timelineModule.aiOrder);
            });

            for (int i = 0; i < snakesNoLocalPlayer.Count; i++)
            {
                Debug.LogFormat("Snake name = {0}", snakesNoLocalPlayer[i].gameObject.name);
            }
        }

    }

}
