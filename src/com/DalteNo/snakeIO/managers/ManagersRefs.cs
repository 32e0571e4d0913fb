/*
 * Central holder of scene references that other managers read, either through their own serialized
 * field or through the static instance. Most fields are set in the inspector; the Auto fields are
 * filled in Awake, which finds the joystick and kill score-up GUI by tag, takes Camera.main, and
 * adds each object tagged Player that has a SnakeRefsCore to snakesList. Scripts that read
 * instance, joystick or snakesList in their own Awake depend on this Awake having run first, which
 * Unity does not guarantee without a set script execution order.
 */
using Assets.com.DalteNo.boxHit.vfx;
using Assets.com.DalteNo.snakeIO.managers.ABTests;
using Assets.com.DalteNo.snakeIO.managers.controlCenter;
using Assets.com.DalteNo.snakeIO.managers.editorManagers;
using Assets.com.DalteNo.snakeIO.managers.remoteSettingsSnakeIO;
using Assets.com.DalteNo.snakeIO.managers.usedTo;
using Assets.com.DalteNo.snakeIO.managers.voodoo;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.events;
using UnityEngine.Serialization;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.groundSkins;
using Assets.com.cyborgAssets.shop;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using Assets.com.cyborgAssets.ioGames.nameGenerators.nameFromList;
using Assets.com.DalteNo.snakeIO.energy;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
    /// It won't lead anywhere, it just refers to a bunch of managers ( in it's full version )
    /// <para>
    /// Used all over the place in Snake.IO
    /// </para>
    /// </summary>
    public class ManagersRefs : MonoBehaviour//invoked after gamescene
    {

        #region ------------------------------ unity vars ------------------------------

        /// <summary>
        /// Set only when isSimpleSingleton is true; otherwise it keeps whatever another
        /// ManagersRefs assigned, or null.
        /// </summary>
        public static ManagersRefs instance;

        [Header("Objects")]
        public Transform playfieldBottomLeft;
        public Transform playfieldTopRight;
        public Transform playfieldCenter;

        public GameObject energyPrefab;//used to hold simple prefab references, I believe I can make them private or use dedicated placeholder reference for them

        [Header("Refs")]
        public InstantiationManager instantiationManager;
        public VFXManager vFXManager;
        public Assets.com.cyborgAssets.vfx.VFXParticlesManager vFXParticlesManager;

        public TutorialManager tutorialManager;

        public EnergySpawnManager EnergySpawnManager;

        public ProgressAndScoreManagerSnakeIO progressAndScoreManager;
        public SaveManagerSnakeIO saveManagerSnakeIO;

        public GameManagerSnakeIO gameManagerSnakeIO;

        public SnakeSkinsListSO snakeSkinsListSO;
        /// <summary>
        /// Source list for the energy skin trailer buttons, which cycle through it by index.
        /// </summary>
        public EnergySkinGroupsList energySkinGroupsList;

        public Assets.com.DalteNo.modular.input.DoSomethingAtTapX disableTutorialAtTapX;

        public GameObject tutorialCanvas;

        public NameFromListGeneratorCyborg nameFromListGeneratorCyborg;

        public TipsManagerSnakeIO tipsManagerSnakeIO;

        /// <summary>
        /// Its lastSelectedSkin supplies the energy skin group for every energy spawned by
        /// EnergySpawnManager.
        /// </summary>
        public GroundSkinsModule groundSkinsModule;
        public GroundSkinsManager groundSkinsManager;

        public ScoreBoardManagerSnakeIO scoreBoardManagerSnakeIO;
        public VibrationManagerSnakeIO vibrationManagerSnakeIO;
        public Assets.com.DalteNo.snakeIO.managers.voodoo.VoodooSauceManagerSnakeIO voodooSauceManagerSnakeIO;
        /// <summary>
        /// Used by LongerStartManager to add head-start points in steps.
        /// </summary>
        public SecondChanceManager secondChanceManager;
        public LongerStartManager longerStartManager;

        public EnergySkinManager energySkinManager;

        public MenuSnakeManager menuSnakeManager;

        public EnergySkinGroupSO defaultEnergySkinGroup;

        [Header("AB Tests")]
        public NewGroundsABTestManager newGroundsABTestManager;
        public ABTest_RemoveNewEnergy_SnakeIO aBTest_RemoveNewEnergy_SnakeIO;
        public ABTest_OldGUI abTest_OldGUI;
        public ABTest_Easier aBtest_Easier;

        public ABTests.syncTransforms.ABTest_SyncTransforms abTest_SyncTransforms;
        public ABTest_OnlyHeadMoves abTest_OnlyHeadMoves;
        public ABTest_RemoveNewAISkins abTest_RemoveNewAISkins;
        public ABTest_FastTurn abTest_FastTurn;

        [Header("Used to")]
        public UsedToManager_PlayerTurnSpeed usedToManager_PlayerTurn;
        public UsedToManager_MultipleEnergySkins usedToModule_multipleEnergySkins;

        [Header("Remote Settings")]
        public RemoteSettings_AddRigidbody remoteSettings_AddRigidbody;

        [Header("Dashbaords")]
        public SnakesDashboardSnakeIO snakesDashboardSnakeIO;

        [Header("Trailer manager")]
        public GameObject[] guiInGame;

        public GameObject fpsGUI;

        [Header("GUI")]
        public OMGuiSnakeIOMainMenu oMGuiSnakeIOMainMenu;
        public ScoreUpManagerSnakerIO scoreUpManagerSnakerIO;

        public ShopItems shopItems;

        #endregion ------------------------------ unity vars  ------------------------------

        #region ----------------------------- auto -----------------------------

        [Header("Auto")]
        /// <summary>
        /// the snake being used by the local player
        /// </summary>
        public SnakeRefsCore localPlayer;
        /// <summary>
        /// list of all snakes including the local player and other npc snakes
        /// </summary>
        public List<SnakeRefsCore> snakesList;
        

        /// <summary>
        /// Filled in Awake from the object tagged Joystick; that object must exist and carry a
        /// Joystick, or Awake throws before snakesList is built.
        /// </summary>
        public Joystick joystick;
        public OneMethodGUIScoreUpCanvas killScoreUpGUI;

        public Camera mainCamera;

        #endregion ----------------------------- auto -----------------------------

        #region ------------------------------ boolean fields ------------------------------

        /// <summary>
        /// Decides in Awake whether this component claims the static instance.
        /// </summary>
        public bool isSimpleSingleton=true;

        #endregion ------------------------------ boolean fields ------------------------------

        #region ------------------------------ unity methods ------------------------------

        void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }

            joystick = GameObject.FindGameObjectWithTag("Joystick").GetComponent<Joystick>();
            killScoreUpGUI = GameObject.FindGameObjectWithTag("KillScoreUPGUI").GetComponent<OneMethodGUIScoreUpCanvas>();
            mainCamera = Camera.main;

            //initialize players list
            GameObject[] playerObjects = GameObject.FindGameObjectsWithTag("Player");

            // Appends without clearing, so entries already assigned in the inspector stay and
            // found snakes follow them; a Player-tagged object without SnakeRefsCore is logged and
            // skipped, so this pass adds no nulls.
            foreach (GameObject item in playerObjects)
            {
                SnakeRefsCore snakeRefsCore = item.GetComponent<SnakeRefsCore>();
                if(snakeRefsCore==null)
                {
                    Debug.LogError("Player has no snake refs core, will continue in for loop");
                    continue;
                }

                snakesList.Add(snakeRefsCore);

            }
        }



        #endregion ------------------------------ unity methods ------------------------------
    }
}
