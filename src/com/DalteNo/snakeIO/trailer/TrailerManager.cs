/*
 * Scene-level tuning panel: each public method tagged EditorButton is a one-shot action that finds
 * the live snakes by the "Player" tag and rewrites their size, speed, skin, pause or camera
 * settings, or changes spawner, GUI, ground and water state. Most actions first call
 * GetManagersRefs, which copies the ManagersRefs singleton into managersRefs, so the cached field
 * is current before it is read. The actions that only touch tagged objects skip that call. Speed
 * and size actions read the local player's or the first found snake's current values and push one
 * derived value to every affected snake, so they stay in step. Start applies the configured
 * defaults once: cursor, losing toggle and player skin. The Specific variants take a force flag
 * that overrides the toggled value with off.
 */
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.ioGames.crown;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.managers.ABTests.syncTransforms;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using Assets.com.DalteNo.snakeIO.trailer.choreographySystem;
using Assets.com.DalteNo.snakeIO.trailer.calraVo;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.trailer
{
    /// <summary>
    /// Every action works on live scene objects, yet only PauseGameToggle checks
    /// Application.isPlaying and returns early outside play mode.
    /// </summary>
    public class TrailerManager : MonoBehaviour
    {
        /// <summary>
        /// Prefab cloned by EnemyAdd1; its root must carry SnakeRefsCore and SnakeController, since
        /// both are fetched with GetComponent on the clone.
        /// </summary>
        public GameObject snakePrefab;
        /// <summary>
        /// Second follow camera switched in and out by CameraTrailerToggle and moved by the zoom
        /// buttons; its GameObject also needs a Camera component.
        /// </summary>
        public CameraFollowCyborg trailerCamera;
        /// <summary>
        /// Overwritten in Awake with Camera.main, so a value set in the inspector does not survive.
        /// </summary>
        public Camera mainCamera;
        /// <summary>
        /// Read only at Start; MouseShowToggle keeps it equal to the inverse of Cursor.visible
        /// afterward.
        /// </summary>
        public bool hideCursor = true;
        /// <summary>
        /// Start calls the flipping toggle, not the forced setter, so the result is the opposite of
        /// whatever losingEnabled the local player already had.
        /// </summary>
        public bool autoTogglePlayerInvincible = true;
        public bool autoSkinDragon = true;
        /// <summary>
        /// The skin assets are passed to SkinsPlayerApply by the matching Skins buttons; skinDragon
        /// is also applied at Start when autoSkinDragon is set.
        /// </summary>
        public SnakeSkinSO skinDragon;
        public SnakeSkinSO skinGreen;
        public SnakeSkinSO skinBlue;
        public SnakeSkinSO skinTruck;
        public SnakeSkinSO skinTrainGreen;
        public SnakeSkinSO skinTrainBlue;
        public SnakeSkinSO skinPink;
        /// <summary>
        /// Object shown and hidden by GUIFPSCounterToggleSpecific.
        /// </summary>
        public GameObject fpsGUI;

        /// <summary>
        /// Filled from ManagersRefs.instance by GetManagersRefs, so any inspector value is replaced
        /// on first use.
        /// </summary>
        [Header("Auto set")]
        public ManagersRefs managersRefs;

        private void Awake()
        {
            // Camera.main only returns an enabled camera tagged MainCamera; capturing it here
            // keeps a handle after CameraTrailerToggle disables it.
            mainCamera = Camera.main;
        }
        private void Start()
        {
            if (hideCursor)
            {
                Cursor.visible = false;
            }
            if (autoTogglePlayerInvincible)
            {
                // Because this flips the flag, a player that already had losing disabled gets it
                // turned back on.
                ToggleLocalPlayerLosingEnabled();
            }
            if (autoSkinDragon)
            {
                SkinsDragon();
            }
        }

        /// <summary>
        /// Puts the session back to a pre-start state: zeroes the shown score, the local player's
        /// points and the saved highscore, clears the static start flag, then respawns every tagged
        /// snake and disables each controller, so nothing moves until PauseGameToggle re-enables
        /// them.
        /// </summary>
        [EditorButton]
        public void A_PlayTest_Reset()
        {
            GetManagersRefs();

            // reset score
            OLScoreManager.instance.SetScore(0);
            managersRefs.localPlayer.ioPlayerData.SetPoints(0);

            // Reset highscore
            OLScoreManager.instance.RemoveSavedHighscoreOnly_CAREFUL_CAREFUL_PLAYTEST_ONLY_METHOD();

            // reset play button
            MainMenuGUISnakeIO.startWasPressed = false;
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                // Runs for every snake, AI or local, with false passed in; EnemyRespawnAll passes
                // true for AI snakes only.
                snakeRefsCore.SnakeDestroyerModule.DestroySnakeAndRespawnPlayerActions(false);
                if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
                {
                    // The play-button actions run first and the static playButtonWasPressed flag
                    // is cleared only after them, leaving it false once the loop ends.
                    snakeRefsCore.SnakeDestroyerModule.LocalPlayerPlayButtonActions();
                    SnakeDestroyerModule.playButtonWasPressed = false;
                }
                // Disabling comes after the respawn call, so the respawned snake is left frozen
                // too.
                snakeRefsCore.snakeController.enabled = false;
            }

        }


        /// <summary>
        /// Spawns one AI snake at a random position from the energy spawner and adds it to
        /// snakesList.
        /// </summary>
        [EditorButton]
        public void EnemyAdd1()
        {
            GetManagersRefs();
            // The local player reference is captured before the clone exists and written back
            // afterward, then the follow camera is pointed at that player's head, so the new snake
            // ends up neither as localPlayer nor as the camera target.
            SnakeRefsCore localPlayerSR = managersRefs.localPlayer;
            Vector3 startPosition = managersRefs.EnergySpawnManager.GetRandomPosition();

            GameObject enemyGO = Instantiate(snakePrefab, startPosition, Quaternion.identity);
            // Time.time in the name keeps clones added at different moments distinguishable in the
            // hierarchy.
            enemyGO.name = "Added Enemy " + Time.time;
            // Each added enemy starts at its own random spot.
            enemyGO.transform.position = startPosition;

            SnakeRefsCore enemyRefs = enemyGO.GetComponent<SnakeRefsCore>();

            // MakeItAI runs before the snake is listed and before UnPauseSnake, so it is already
            // an AI when it first moves.
            enemyRefs.MakeItAI();
            managersRefs.snakesList.Add(enemyRefs);

            SnakeController enemySnake = enemyGO.GetComponent<SnakeController>();
            enemySnake.UnPauseSnake();

            managersRefs.localPlayer = localPlayerSR;
            CameraFollowCyborg.instance.target = localPlayerSR.snakeHeadModule.transform;

            Debug.Log("Added enemy");

        }


        /// <summary>
        /// Removes at most one AI snake: the first one found with PlayerType.AI.
        /// </summary>
        [EditorButton]
        public void EnemyAddM1()
        {
            GetManagersRefs();
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            // With two or fewer tagged snakes nothing is removed. Example: 3 tagged snakes, one AI
            // is removed leaving 2, and the next press stops here.
            if (snakes.Length <= 2)
            {
                Debug.LogFormat("Only 1 enemy left, won't remove him, this creates some bugs with scoreboard manager");
                return;
            }
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.playerType == PlayerType.AI)
                {
                    // Removed from snakesList before DestroyImmediate, which destroys the object
                    // within this call rather than at frame end.
                    managersRefs.snakesList.Remove(snakeRefsCore);
                    DestroyImmediate(snakes[i]);
                    Debug.Log("removed enemy");
                    break;
                }
            }
        }

        /// <summary>
        /// Only AI snakes are respawned; the local player is left alone, and managersRefs is not
        /// refreshed since only tagged objects are used.
        /// </summary>
        [EditorButton]
        public void EnemyRespawnAll()
        {
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.playerType == PlayerType.AI)
                {
                    snakeRefsCore.SnakeDestroyerModule.DestroySnakeAndRespawnPlayerActions(true);
                }
            }
            Debug.Log("Respawned all snakes");
        }

        /// <summary>
        /// Raises the respawn length by one for every snake, based on the first found snake's
        /// respawnSize, and grows each current body up to it. Example: respawnSize 5 gives 6; a
        /// snake 4 long gets two parts, one 8 long gets none.
        /// </summary>
        [EditorButton]
        public void LengthDefaultAdd1()
        {
            GameObject[] snakes = GetAllSnakes();
            // Needs at least one tagged snake; an empty array makes snakes[0] throw.
            SnakeRefsCore firstSnakeRefsCore = snakes[0].GetComponent<SnakeRefsCore>();
            int newLength = firstSnakeRefsCore.snakeSizeModule.respawnSize + 1;
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();

                snakeRefsCore.snakeModule.beginSize = newLength;
                snakeRefsCore.snakeSizeModule.respawnSize = newLength;

                // Grows only; snakes longer than newLength keep their extra parts.
                while (snakeRefsCore.snakeSizeModule.GetSnakeLength() < newLength)
                {
                    snakeRefsCore.snakeSizeModule.AddBodyPart();
                }
            }
            Debug.Log("Changed size to = " + newLength);
        }

        /// <summary>
        /// Lowers beginSize and respawnSize by one for every snake but cuts no parts, so current
        /// bodies keep their length.
        /// </summary>
        [EditorButton]
        public void LengthDefaultAddM1()
        {
            GameObject[] snakes = GetAllSnakes();
            SnakeRefsCore firstSnakeRefsCore = snakes[0].GetComponent<SnakeRefsCore>();
            int newLength = firstSnakeRefsCore.snakeSizeModule.respawnSize - 1;

            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.snakeModule.beginSize = newLength;
                snakeRefsCore.snakeSizeModule.respawnSize = newLength;
            }
            Debug.Log("Changed size to = " + newLength);
        }

        /// <summary>
        /// Adds three parts to each non-local snake and sets their respawn length to the first
        /// found snake's length plus three; that first snake may be the local player, whose own
        /// body is not changed. Example: first snake 10 long, every enemy grows by three and gets
        /// respawn length 13.
        /// </summary>
        [EditorButton]
        public void LengthEnemiesAdd3()
        {
            GameObject[] snakes = GetAllSnakes();
            SnakeRefsCore firstSnakeRefsCore = snakes[0].GetComponent<SnakeRefsCore>();
            int newLength = firstSnakeRefsCore.snakeSizeModule.GetSnakeLength() + 3;

            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.IsLocalPlayer())
                {
                    continue;
                }
                // Each enemy grows by three from its own length, so enemies of different lengths
                // stay different even though they now share the respawn value.
                snakeRefsCore.snakeSizeModule.AddBodyPart();
                snakeRefsCore.snakeSizeModule.AddBodyPart();
                snakeRefsCore.snakeSizeModule.AddBodyPart();
                snakeRefsCore.snakeModule.beginSize = newLength;
                snakeRefsCore.snakeSizeModule.respawnSize = newLength;
            }
            Debug.Log("added 3 pieces, new size = " + newLength);
        }

        /// <summary>
        /// Shrinks each non-local snake by three parts and sets a shared respawn length from the
        /// first found snake's length minus three, floored at 2.
        /// </summary>
        [EditorButton]
        public void LengthEnemiesAddM3()
        {
            GameObject[] snakes = GetAllSnakes();
            SnakeRefsCore firstSnakeRefsCore = snakes[0].GetComponent<SnakeRefsCore>();
            int newLength = firstSnakeRefsCore.snakeSizeModule.GetSnakeLength() - 3;

            // Example: first snake 4 long gives 1, raised to 2; first snake 10 long gives 7.
            if (newLength <= 2)
            {
                newLength = 2;
            }

            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.IsLocalPlayer())
                {
                    continue;
                }
                // The cut position is each snake's own length minus three, passed to
                // CutAllPartsFrom.
                int sLength = snakeRefsCore.snakeSizeModule.GetSnakeLength() - 3;

                // Snakes of length 4 or less give a position of 1 or below and are skipped
                // entirely, keeping both their body and their old respawn values.
                if (sLength <= 1)
                {
                    continue;
                }
                snakeRefsCore.snakeSizeModule.CutAllPartsFrom(sLength);
                snakeRefsCore.snakeModule.beginSize = newLength;
                snakeRefsCore.snakeSizeModule.respawnSize = newLength;
            }
            Debug.Log("removed 3 pieces, new size = " + newLength);
        }

        /// <summary>
        /// Grows only the local player by three parts; beginSize and respawnSize are left as they
        /// are.
        /// </summary>
        [EditorButton]
        public void LengthPlayerAdd3()
        {
            GameObject[] snakes = GetAllSnakes();
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
                {
                    snakeRefsCore.snakeSizeModule.AddBodyPart();
                    snakeRefsCore.snakeSizeModule.AddBodyPart();
                    snakeRefsCore.snakeSizeModule.AddBodyPart();
                }
            }
        }

        /// <summary>
        /// Cuts the local player's body from position length minus three; this method calls
        /// CutAllPartsFrom whatever that length is.
        /// </summary>
        [EditorButton]
        public void LengthPlayerAddM3()
        {
            GameObject[] snakes = GetAllSnakes();
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
                {
                    int sLength = snakeRefsCore.snakeSizeModule.GetSnakeLength();
                    snakeRefsCore.snakeSizeModule.CutAllPartsFrom(sLength - 3);
                }
            }
        }


        /// <summary>
        /// Raises the spawner's minimumEnergyCount by five; the value is read back from the spawner
        /// each time, so repeated presses accumulate.
        /// </summary>
        [EditorButton]
        public void EnergyTotalAdd5()
        {
            GetManagersRefs();
            int newMinEnergy = managersRefs.EnergySpawnManager.minimumEnergyCount + 5;
            managersRefs.EnergySpawnManager.minimumEnergyCount = newMinEnergy;
            Debug.Log("new energy count = " + newMinEnergy);
        }

        [EditorButton]
        public void EnergyTotalAddM5()
        {
            GetManagersRefs();
            int newMinEnergy = managersRefs.EnergySpawnManager.minimumEnergyCount - 5;
            managersRefs.EnergySpawnManager.minimumEnergyCount = newMinEnergy;
            Debug.Log("new energy count = " + newMinEnergy);
        }

        /// <summary>
        /// Recycles every object tagged IOEatableObject, then sets the spawner minimum to 0;
        /// EnergyTotalAdd5 can raise it again in steps of five.
        /// </summary>
        [EditorButton]
        public void EnergyRecycleAll()
        {
            // FindGameObjectsWithTag returns active objects only, so only energy active at this
            // moment is recycled.
            GameObject[] energies = GameObject.FindGameObjectsWithTag("IOEatableObject");
            for (int i = 0; i < energies.Length; i++)
            {
                energies[i].Recycle();
            }

            GetManagersRefs();
            managersRefs.EnergySpawnManager.minimumEnergyCount = 0;
        }

        /// <summary>
        /// Each non-local snake gets its own ApplySkinRandom call, so enemies can end with
        /// different skins.
        /// </summary>
        [EditorButton]
        public void SkinsEnemiesRandomize()
        {
            GameObject[] snakes = GetAllSnakes();
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.playerType != PlayerType.LocalPlayer)
                {
                    snakeRefsCore.snakeSkinModule.ApplySkinRandom();
                }
            }
        }

        [EditorButton]
        public void SkinsPlayerRandomize()
        {
            GameObject[] snakes = GetAllSnakes();
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
                {
                    snakeRefsCore.snakeSkinModule.ApplySkinRandom();
                }
            }
        }

        /// <summary>
        /// Also called from Start when autoSkinDragon is set.
        /// </summary>
        [EditorButton]
        public void SkinsDragon()
        {
            SkinsPlayerApply(skinDragon);
        }

        [EditorButton]
        public void SkinsGreen()
        {
            SkinsPlayerApply(skinGreen);
        }

        [EditorButton]
        public void SkinsBlue()
        {
            SkinsPlayerApply(skinBlue);
        }

        [EditorButton]
        public void SkinsTruck()
        {
            SkinsPlayerApply(skinTruck);
        }

        [EditorButton]
        public void SkinsTrainGreen()
        {
            SkinsPlayerApply(skinTrainGreen);
        }
        [EditorButton]
        public void SkinsTrainBlue()
        {
            SkinsPlayerApply(skinTrainBlue);
        }
        [EditorButton]
        public void SkinsPink()
        {
            SkinsPlayerApply(skinPink);
        }

        /// <summary>
        /// Shared by the Skins buttons: for each local-player snake it selects a shop item looked
        /// up by a fixed key, then applies targetSkin through the skin module.
        /// </summary>
        private void SkinsPlayerApply(SnakeSkinSO targetSkin)
        {
            GetManagersRefs();
            GameObject[] snakes = GetAllSnakes();
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
                {
                    managersRefs.shopItems.SelectItem(managersRefs.shopItems.GetItem("Dragon_Snaky"));
                    snakeRefsCore.snakeSkinModule.ApplySkin(targetSkin);
                }
            }
        }

        /// <summary>
        /// Steps every snake's base speed up by 0.1 through SpeedIncrease; the next button steps it
        /// down.
        /// </summary>
        [EditorButton]
        public void SpeedIncreaseP1()
        {
            SpeedIncrease(0.1f);
        }

        [EditorButton]
        public void SpeedIncreaseMP1()
        {
            SpeedIncrease(-0.1f);
        }

        /// <summary>
        /// Takes the local player's speed plus speedChange as the shared speed and one tenth of its
        /// gap to the local player's maximumSpeed as the growth increment, then writes both to
        /// every snake. Example: speed 5, max 6, change 0.1 gives speed 5.1 and increment 0.09.
        /// </summary>
        public void SpeedIncrease(float speedChange)
        {
            GetManagersRefs();
            GameObject[] snakes = GetAllSnakes();
            SnakeRefsCore playerSnakeRefsCore = managersRefs.localPlayer;
            float speed = playerSnakeRefsCore.snakeModule.Speed + speedChange;
            // If the new speed passes maximumSpeed, the gap and so the increment become negative.
            float increment = ((playerSnakeRefsCore.snakeModule.maximumSpeed - speed) / 10f);

            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.snakeModule.Speed = speed;
                // speedAwake gets the same value as Speed, so each snake's current and awake
                // speeds match after the call.
                snakeRefsCore.snakeSizeModule.speedAwake = speed;
                snakeRefsCore.snakeSizeModule.speedIncrement = increment;
            }
            Debug.Log("increased speed to  " + speed + " speed increment = " + increment);
        }

        [EditorButton]
        public void SpeedMaxIncreaseP1()
        {
            SpeedMaxIncrease(0.1f);
        }

        [EditorButton]
        public void SpeedMaxIncreaseMP1()
        {
            SpeedMaxIncrease(-0.1f);
        }

        /// <summary>
        /// Shifts maximumSpeed for every snake from the local player's value and recomputes the
        /// increment against the local player's current speed. Example: max 6, speed 5, change -0.1
        /// gives max 5.9 and increment 0.09. Speed and speedAwake are not touched.
        /// </summary>
        public void SpeedMaxIncrease(float change)
        {
            GetManagersRefs();
            GameObject[] snakes = GetAllSnakes();
            SnakeRefsCore playerSnakeRefsCore = managersRefs.localPlayer;
            float newMaxSpeed = playerSnakeRefsCore.snakeModule.maximumSpeed + change;
            float newIncrement = ((newMaxSpeed - playerSnakeRefsCore.snakeModule.Speed) / 10f);

            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.snakeModule.maximumSpeed = newMaxSpeed;
                snakeRefsCore.snakeSizeModule.speedIncrement = newIncrement;
            }
            Debug.Log("increased max speed to  " + newMaxSpeed + " speed increment = " + newIncrement);
        }


        [EditorButton]
        public void GUIGameToggle()
        {
            GUIGameToggleSpecific();
        }

        /// <summary>
        /// The new state is the inverse of the first GUI object's state and is applied to every
        /// object in guiInGame, so mixed states become uniform; forceDisable overrides it with
        /// false. guiInGame needs at least one entry.
        /// </summary>
        public void GUIGameToggleSpecific(bool forceDisable = false)
        {
            GetManagersRefs();
            GameObject[] guis = managersRefs.guiInGame;
            bool newState = !guis[0].activeSelf;

            if (forceDisable)
                newState = false;

            for (int i = 0; i < guis.Length; i++)
            {
                guis[i].SetActive(newState);
            }
            // Runs on every call in both directions, leaving that button's color transparent;
            // TrailerRefs.instance must be set.
            TrailerRefs.instance.calraVoDashboard.srDebuggerButton.color = Color.clear;
            Debug.LogFormat("GUI Activated = {0}", newState);
        }



        [EditorButton]
        public void GUIFPSCounterToggle()
        {
            GUIFPSCounterToggleSpecific();
        }

        /// <summary>
        /// Same pattern as the game GUI toggle but on the single fpsGUI object.
        /// </summary>
        public void GUIFPSCounterToggleSpecific(bool forceDisable = false)
        {
            GetManagersRefs();
            bool newState = !fpsGUI.activeSelf;

            if (forceDisable)
                newState = false;

            fpsGUI.SetActive(newState);

            Debug.LogFormat("fps Activated = {0}", newState);

        }

        /// <summary>
        /// Both arguments default to false, so the button toggles, with the local player's
        /// controller deciding for all snakes. With forceNewPausedState true, newPausedState true
        /// disables every controller and false enables them.
        /// </summary>
        [EditorButton]
        public void PauseGameToggle(bool forceNewPausedState = false, bool newPausedState = false)
        {
            if (!Application.isPlaying)
            {
                Debug.LogFormat("Not playing, will return");
                return;
            }

            GetManagersRefs();
            GameObject[] snakes = GetAllSnakes();
            SnakeRefsCore playerSnakeRefsCore = managersRefs.localPlayer;
            // newState is the enabled value to apply, so it is the opposite of paused.
            bool newState = !playerSnakeRefsCore.snakeController.enabled;
            if (forceNewPausedState)
            {
                newState = !newPausedState;
            }

            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.snakeController.enabled = newState;
            }
            Debug.Log("set paused to " + newState);
        }

        /// <summary>
        /// Raises energySpawnStartIndex by one on the local player only.
        /// </summary>
        [EditorButton]
        public void EnergySpawnStartIndex_Add()
        {
            GetManagersRefs();
            managersRefs.localPlayer.snakeSizeModule.energySpawnStartIndex += 1;
            Debug.LogFormat("energy spawn start index = {0}", managersRefs.localPlayer.snakeSizeModule.energySpawnStartIndex);
        }

        /// <summary>
        /// Lowers the index by one and clamps it at 0, so a press at 0 keeps 0.
        /// </summary>
        [EditorButton]
        public void EnergySpawnStartIndex_Add_M()
        {
            GetManagersRefs();
            managersRefs.localPlayer.snakeSizeModule.energySpawnStartIndex -= 1;
            if (managersRefs.localPlayer.snakeSizeModule.energySpawnStartIndex < 0)
            {
                managersRefs.localPlayer.snakeSizeModule.energySpawnStartIndex = 0;
            }
            Debug.LogFormat("energy spawn start index = {0}", managersRefs.localPlayer.snakeSizeModule.energySpawnStartIndex);
        }

        /// <summary>
        /// Sets losingEnabled to an explicit value, unlike the button below that flips it.
        /// </summary>
        public void ToggleLocalPlayerLosingEnabledForce(bool losingEnabled)
        {
            GetManagersRefs();
            managersRefs.localPlayer.SnakeDestroyerModule.losingEnabled = losingEnabled;
        }


        [EditorButton]
        public void ToggleLocalPlayerLosingEnabled()
        {
            GetManagersRefs();
            managersRefs.localPlayer.SnakeDestroyerModule.losingEnabled = !managersRefs.localPlayer.SnakeDestroyerModule.losingEnabled;
            Debug.LogFormat("Losing enabled = {0}", managersRefs.localPlayer.SnakeDestroyerModule.losingEnabled);
        }

        /// <summary>
        /// Switching on aims the trailer camera at the local player's head and copies the main
        /// follow camera's offset and position, so the view starts where the main camera was, then
        /// disables the main camera. Switching off disables only the Camera component and
        /// re-enables the main camera; the follow script on the trailer camera stays enabled.
        /// </summary>
        [EditorButton]
        public void CameraTrailerToggle()
        {
            GetManagersRefs();
            // The current state is read from the Camera component, not from the follow script.
            bool isTrailerEnabled = trailerCamera.GetComponent<Camera>().enabled;
            bool newState = !isTrailerEnabled;
            if (newState)
            {
                trailerCamera.target = managersRefs.localPlayer.snakeHeadModule.transform;
                // copy over offset data
                trailerCamera.offset = CameraFollowCyborg.instance.offset;

                trailerCamera.transform.position = CameraFollowCyborg.instance.transform.position;

                trailerCamera.enabled = true;
                trailerCamera.GetComponent<Camera>().enabled = true;
                mainCamera.enabled = false;
            }
            else
            {
                trailerCamera.GetComponent<Camera>().enabled = false;
                mainCamera.enabled = true;
            }

            Debug.LogFormat("Trailer camera active ={0}", newState);
        }

        /// <summary>
        /// Moves one unit back along the camera's local z axis; ZoomIn moves one unit forward.
        /// </summary>
        [EditorButton]
        public void CameraTrailerZoomOut()
        {
            trailerCamera.TranslateInLocalSpace(0, 0, -1f);
        }

        [EditorButton]
        public void CameraTrailerZoomIn()
        {
            trailerCamera.TranslateInLocalSpace(0, 0, 1f);
        }

        [EditorButton]
        public void ArrowToggle()
        {
            ArrowToggleSpecific();
        }

        /// <summary>
        /// The arrow is flipped first and forceDisable then switches it off, so with the flag set
        /// it always ends inactive.
        /// </summary>
        public void ArrowToggleSpecific(bool forceDisable = false)
        {
            GetManagersRefs();
            var arrow = managersRefs.localPlayer.snakeArrowController.arrowBody.gameObject;
            arrow.SetActive(!arrow.activeSelf);
            if (forceDisable)
            {
                arrow.SetActive(false);
            }
        }

        /// <summary>
        /// Activates the poly grey ground, then has each tagged snake's timeline module try its
        /// default skin; the striped grey and both Inkscape grey buttons follow the same steps with
        /// their own ground.
        /// </summary>
        [EditorButton]
        public void GroundSkin_greyPoly()
        {
            GetManagersRefs();
            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.polyGrey);
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.timelineModule.TryApplySkinDefault();
            }
        }

        [EditorButton]
        public void GroundSkin_greyStriped()
        {
            GetManagersRefs();
            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.stripedGrey);
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.timelineModule.TryApplySkinDefault();
            }
        }

        /// <summary>
        /// Flips disableRandomSkinSystem, reading ManagersRefs.instance directly, so managersRefs
        /// is not refreshed here.
        /// </summary>
        [EditorButton]
        public void GroundSkinsRandomToggle()
        {
            bool newValue = !ManagersRefs.instance.groundSkinsManager.disableRandomSkinSystem;
            ManagersRefs.instance.groundSkinsManager.disableRandomSkinSystem = newValue;

            Debug.LogFormat("Ground random system = {0}", newValue);
        }


        /// <summary>
        /// Unlike the grey grounds, snakes here get ApplySkinGreenGround instead of the default
        /// skin.
        /// </summary>
        [EditorButton]
        public void GroundSkin_GreenFlat()
        {
            GetManagersRefs();
            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.greenFlat);
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.timelineModule.ApplySkinGreenGround();
            }
        }

        [EditorButton]
        public void GroundSkin_InkscapeGrey()
        {
            GetManagersRefs();
            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.inkScapeGrey);
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.timelineModule.TryApplySkinDefault();
            }
        }

        [EditorButton]
        public void GroundSkin_InkscapeGreyLighter1()
        {
            GetManagersRefs();
            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.inkScapeGreyLighert1);
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.timelineModule.TryApplySkinDefault();
            }
        }

        /// <summary>
        /// Uses ApplySkinDefault rather than the Try variant used by the grey grounds;
        /// GroundSkin_GreenAngled does the same.
        /// </summary>
        [EditorButton]
        public void GroundSkin_OldBlack()
        {
            GetManagersRefs();
            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.oldBlack);
            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.timelineModule.ApplySkinDefault();
            }
        }

        [EditorButton]
        public void GroundSkin_GreenAngled()
        {
            GetManagersRefs();
            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.greenAngled);

            GameObject[] snakes = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < snakes.Length; i++)
            {
                SnakeRefsCore snakeRefsCore = snakes[i].GetComponent<SnakeRefsCore>();
                snakeRefsCore.timelineModule.ApplySkinDefault();
            }
        }

        /// <summary>
        /// Flips cursor visibility and stores the inverse in hideCursor, which is not read again
        /// after Start.
        /// </summary>
        [EditorButton]
        public void MouseShowToggle()
        {
            Cursor.visible = !Cursor.visible;
            hideCursor = !Cursor.visible;
            Debug.LogFormat("cursor visible = {0}", Cursor.visible);
        }

        /// <summary>
        /// Flips disableCrownSystem and, in either direction, deactivates the last active crown
        /// object if one exists; turning the system back on does not reactivate it here.
        /// </summary>
        [EditorButton]
        public void ToggleCrown()
        {
            var newState = !ManagersRefs.instance.scoreBoardManagerSnakeIO.disableCrownSystem;
            ManagersRefs.instance.scoreBoardManagerSnakeIO.disableCrownSystem = newState;
            if (CrownModuleCyborg.lastActiveInstance != null)
            {
                CrownModuleCyborg.lastActiveInstance.gameObject.SetActive(false);
            }

            Debug.LogFormat("Crown disabled = {0}", newState);
        }

        /// <summary>
        /// The first water object's state picks one value for all of them; waterGOs needs at least
        /// one entry.
        /// </summary>
        [EditorButton]
        public void WaterToggle()
        {
            var goWater = EnvironmentRefs.instance.waterGOs;
            var newState = !goWater[0].activeSelf;
            for (int i = 0; i < goWater.Length; i++)
            {
                goWater[i].SetActive(newState);
            }
        }

        /// <summary>
        /// Returns every active object tagged Player, local player included, or an empty array;
        /// callers that index [0] need at least one.
        /// </summary>
        public GameObject[] GetAllSnakes()
        {
            return GameObject.FindGameObjectsWithTag("Player");
        }

        /// <summary>
        /// ManagersRefs.instance must already be set whenever an action that calls this runs.
        /// </summary>
        private void GetManagersRefs()
        {
            managersRefs = ManagersRefs.instance;
        }

    }
}
