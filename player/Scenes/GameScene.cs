/*
 * Builds the snake game's two scenes in code. The start scene holds only a loader aimed at scene
 * index 1. The game scene gets the manager root with its shared ManagersRefs, the arena walls, a
 * tilted follow camera, the managers, effects and sound, the ground looks, the screens, the local
 * snake, five AI snakes and the menu stage. Later builders read refs fields that earlier ones
 * filled: grounds and screens use the A/B test and tutorial managers from BuildManagers, and the
 * shop panel needs the main menus built before it. So the order of the Build calls matters.
 */
using System.Collections.Generic;
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.core;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.ioGames.nameGenerators.nameFromList;
using Assets.com.cyborgAssets.particles.Utils;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.cyborgAssets.sfx.clairSystem;
using Assets.com.cyborgAssets.sfx.sfxCollections;
using Assets.com.cyborgAssets.shop;
using Assets.com.cyborgAssets.shop.shopArrowsGUI;
using Assets.com.cyborgAssets.time.timeyTrackerSystem;
using Assets.com.cyborgAssets.vfx;
using Assets.com.cyborg3dParty.offscreenIndicator;
using Assets.com.DalteNo.boxHit.vfx;
using Assets.com.DalteNo.modular.input;
using Assets.com.DalteNo.snakeIO;
using Assets.com.DalteNo.snakeIO.energy;
using Assets.com.DalteNo.snakeIO.groundSkins;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.managers.ABTests;
using Assets.com.DalteNo.snakeIO.managers.ABTests.syncTransforms;
using Assets.com.DalteNo.snakeIO.managers.controlCenter;
using Assets.com.DalteNo.snakeIO.managers.menuSnake;
using Assets.com.DalteNo.snakeIO.managers.remoteSettingsSnakeIO;
using Assets.com.DalteNo.snakeIO.managers.usedTo;
using Assets.com.DalteNo.snakeIO.managers.voodoo;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;

namespace Player.Scenes
{
    /// <summary>
    /// The snake game's scenes: the start scene that loads the game, and the game scene with its
    /// managers, screens, ground skins, the local snake and the AI snakes.
    /// </summary>
    public static partial class GameScene
    {
        public const string StartName = "Start";
        public const string Name = "Game";

        public static void BuildStart()
        {
            // The loader's target index 1 is the game scene's place in the build list; the start
            // scene is taken to be index 0.
            new GameObject("InitSceneManaber").AddComponent<InitSceneManaber>().targetIndex = 1;
        }

        public static void Build()
        {
            GameObject root = new GameObject("Managers");
            ManagersRefs refs = root.AddComponent<ManagersRefs>();
            new GameObject("EventSystem").AddComponent<EventSystem>();

            // The corner markers at ±30 span a 60 by 60 square, the same size as the ground slab
            // BuildGrounds makes, centred on the origin.
            refs.playfieldBottomLeft = Art.Object("PlayfieldBottomLeft", new Vector3(-30f, 0f, -30f)).transform;
            refs.playfieldTopRight = Art.Object("PlayfieldTopRight", new Vector3(30f, 0f, 30f)).transform;
            refs.playfieldCenter = Art.Object("PlayfieldCenter", Vector3.zero).transform;
            BuildWalls();

            // The camera sits 25 up and 12 behind the centre, pitched 60° down, and the follow
            // component is given that camera to move.
            Camera camera = Art.MainCamera(new Vector3(0f, 25f, -12f), false);
            camera.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
            CameraFollowCyborg follow = camera.gameObject.AddComponent<CameraFollowCyborg>();
            follow.cameraMine = camera;

            // Order matters here: BuildGrounds writes into refs.newGroundsABTestManager, and
            // BuildScreens into refs.tutorialManager and refs.abTest_OldGUI, all of which
            // BuildManagers creates first.
            BuildManagers(refs, root.transform);
            BuildVfxAndSound(refs, root.transform);
            BuildGrounds(refs, root.transform);
            BuildScreens(refs);

            // The local player starts at the centre of the arena.
            SnakeParts.Snake("Player", PlayerType.LocalPlayer, Vector3.zero, refs);
            for (int i = 1; i <= 5; i++)
            {
                // Five AI snakes spaced 72° apart on a circle of radius 18. For i = 1 the angle is
                // 72°, giving about (5.56, 0, 17.12). For i = 5 it is 360°, giving (18, 0, about
                // 0).
                float angle = i * 72f * Mathf.Deg2Rad;
                SnakeParts.Snake("AI" + i, PlayerType.AI, new Vector3(Mathf.Cos(angle) * 18f, 0f, Mathf.Sin(angle) * 18f), refs);
            }
            // The menu snake comes last, after the screens that show it.
            BuildMenuSnake(refs);
        }

        /// <summary>The arena's round wall, 24 pieces on the wall layer the AI's wall rays look for.</summary>
        static void BuildWalls()
        {
            // The 24 pieces sit 15° apart on a circle of radius 31, just outside the edge
            // midpoints of the ±30 playfield square.
            const int pieces = 24;
            const float radius = 31f;
            for (int i = 0; i < pieces; i++)
            {
                float angle = i * 360f / pieces;
                // Rotating the forward offset (0, 0, 31) about the y axis places each piece. Piece
                // 0 lands at (0, 0, 31), and piece 6 (90°) at about (31, 0, 0).
                GameObject wall = Art.Object("Wall" + i, Quaternion.Euler(0f, angle, 0f) * new Vector3(0f, 0f, radius));
                wall.transform.rotation = Quaternion.Euler(0f, angle, 0f);
                wall.layer = SnakeParts.WallLayer;
                // Width is a side of the 24-sided polygon around the circle: 2 × 31 × tan(7.5°) ≈
                // 8.16. Adding 0.5 gives about 8.66, so neighbouring boxes overlap and leave no
                // gaps. Each box is 4 high and 2 deep.
                wall.AddComponent<BoxCollider>().size = new Vector3(2f * radius * Mathf.Tan(Mathf.PI / pieces) + 0.5f, 4f, 2f);
            }
        }

        /// <summary>
        /// Each manager gets its own object, named after its type and parented under the root. With
        /// worldPositionStays false, it keeps local zero rather than its world placement.
        /// </summary>
        static T Manager<T>(Transform root) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.transform.SetParent(root, false);
            return go.AddComponent<T>();
        }

        static void BuildManagers(ManagersRefs refs, Transform root)
        {
            // Three energy tiers are built as prefabs, and the medium one doubles as the general
            // energy prefab in refs.
            refs.instantiationManager = Manager<InstantiationManager>(root);
            refs.instantiationManager.energyParent = Art.Object("Energy", Vector3.zero).transform;
            refs.instantiationManager.snakeEnergyPrefab = SnakeParts.EnergyPrefab("EnergySmall", 1, 0.5f);
            refs.instantiationManager.snakeEnergyPrefabMedium = SnakeParts.EnergyPrefab("EnergyMedium", 3, 0.8f);
            refs.instantiationManager.snakeEnergyPrefabLarge = SnakeParts.EnergyPrefab("EnergyLarge", 5, 1.1f);
            refs.energyPrefab = refs.instantiationManager.snakeEnergyPrefabMedium;

            refs.EnergySpawnManager = Manager<EnergySpawnManager>(root);
            refs.EnergySpawnManager.managersRefs = refs;
            // The spawner is set to a minimum of 60 energy pieces.
            refs.EnergySpawnManager.minimumEnergyCount = 60;
            refs.energySkinManager = Manager<EnergySkinManager>(root);
            refs.energySkinManager.managersRefs = refs;
            refs.tutorialManager = Manager<TutorialManager>(root);
            refs.progressAndScoreManager = Manager<ProgressAndScoreManagerSnakeIO>(root);
            refs.progressAndScoreManager.targetScore = 2000;
            refs.saveManagerSnakeIO = Manager<SaveManagerSnakeIO>(root);
            refs.gameManagerSnakeIO = Manager<GameManagerSnakeIO>(root);
            refs.gameManagerSnakeIO.managersRefs = refs;
            refs.gameManagerSnakeIO.testAutoStartGame = false;
            refs.gameManagerSnakeIO.editorImmediateStartGamePlay = false;
            refs.tipsManagerSnakeIO = Manager<TipsManagerSnakeIO>(root);
            refs.tipsManagerSnakeIO.managersRefs = refs;
            refs.tipsManagerSnakeIO.savedListString.uniqueSaveID = "TipsSnakeIO";
            // The tips list is kept under the save ID "TipsSnakeIO"; each entry is a path string.
            refs.tipsManagerSnakeIO.savedListString.list = new List<string> { "Tips/Tip1", "Tips/Tip2", "Tips/Tip3", "Tips/Tip4", "Tips/Missing" };
            refs.scoreBoardManagerSnakeIO = Manager<ScoreBoardManagerSnakeIO>(root);
            refs.vibrationManagerSnakeIO = Manager<VibrationManagerSnakeIO>(root);
            refs.vibrationManagerSnakeIO.managersRefs = refs;
            refs.voodooSauceManagerSnakeIO = Manager<VoodooSauceManagerSnakeIO>(root);
            refs.secondChanceManager = Manager<SecondChanceManager>(root);
            refs.secondChanceManager.managersRefs = refs;
            refs.longerStartManager = Manager<LongerStartManager>(root);
            refs.longerStartManager.managersRefs = refs;
            refs.scoreUpManagerSnakerIO = Manager<ScoreUpManagerSnakerIO>(root);
            refs.scoreUpManagerSnakerIO.managersRefs = refs;
            // Kill score pop-up settings: a viewport point centred horizontally and 60% up with
            // depth 10, a one-unit upward offset, and two 0.4-second durations.
            refs.scoreUpManagerSnakerIO.killViewportPosition = new Vector3(0.5f, 0.6f, 10f);
            refs.scoreUpManagerSnakerIO.killDeltaMovement = new Vector3(0f, 1f, 0f);
            refs.scoreUpManagerSnakerIO.killMovementDuration = 0.4f;
            refs.scoreUpManagerSnakerIO.killStillDuration = 0.4f;
            refs.snakesDashboardSnakeIO = Manager<SnakesDashboardSnakeIO>(root);
            refs.snakesDashboardSnakeIO.managersRefs = refs;
            refs.remoteSettings_AddRigidbody = Manager<RemoteSettings_AddRigidbody>(root);
            Manager<RemoteSettingsManagerSnakeIO>(root).managersRefs = refs;
            Manager<TimeyTracker>(root);

            // Skins, shop items, AI names and energy skin groups come from shared asset builders.
            // The default energy group is the list's first entry, so that list must not be empty.
            refs.snakeSkinsListSO = SnakeParts.Skins();
            refs.shopItems = SceneAssets.SnakeShopItems();
            refs.nameFromListGeneratorCyborg = SceneAssets.AINames();
            refs.energySkinGroupsList = SceneAssets.EnergySkinGroups();
            refs.defaultEnergySkinGroup = refs.energySkinGroupsList.list[0];

            refs.newGroundsABTestManager = Manager<NewGroundsABTestManager>(root);
            refs.newGroundsABTestManager.managersRefs = refs;
            refs.aBTest_RemoveNewEnergy_SnakeIO = Manager<ABTest_RemoveNewEnergy_SnakeIO>(root);
            refs.aBTest_RemoveNewEnergy_SnakeIO.managersRefs = refs;
            // The energy-removal A/B test is given the same default group that refs holds.
            refs.aBTest_RemoveNewEnergy_SnakeIO.defaultEnergySkinGroup = refs.defaultEnergySkinGroup;
            refs.abTest_OldGUI = Manager<ABTest_OldGUI>(root);
            refs.abTest_OldGUI.managersRefs = refs;
            refs.aBtest_Easier = Manager<ABTest_Easier>(root);
            refs.aBtest_Easier.managersRefs = refs;
            refs.abTest_SyncTransforms = Manager<ABTest_SyncTransforms>(root);
            refs.abTest_SyncTransforms.managersRefs = refs;
            // The sync-transforms test gets its helper as a separate manager object.
            refs.abTest_SyncTransforms.syncTransformsHelper = Manager<SyncTransformsHelper>(root);
            refs.abTest_OnlyHeadMoves = Manager<ABTest_OnlyHeadMoves>(root);
            refs.abTest_OnlyHeadMoves.managersRefs = refs;
            refs.abTest_RemoveNewAISkins = Manager<ABTest_RemoveNewAISkins>(root);
            refs.abTest_RemoveNewAISkins.managersRefs = refs;
            refs.abTest_RemoveNewAISkins.oldSkinsList = SceneAssets.OldSkins();
            refs.abTest_FastTurn = Manager<ABTest_FastTurn>(root);
            refs.abTest_FastTurn.managersRefs = refs;
            refs.usedToManager_PlayerTurn = Manager<UsedToManager_PlayerTurnSpeed>(root);
            refs.usedToManager_PlayerTurn.managersRefs = refs;
            refs.usedToModule_multipleEnergySkins = Manager<UsedToManager_MultipleEnergySkins>(root);
            refs.usedToModule_multipleEnergySkins.managersRefs = refs;
            // The UsedToModule sits on the same object as its manager and saves under its own
            // unique ID.
            refs.usedToModule_multipleEnergySkins.usedToModule = refs.usedToModule_multipleEnergySkins.gameObject.AddComponent<UsedToModule>();
            refs.usedToModule_multipleEnergySkins.usedToModule.uniqueID = "UsedTo_MultipleEnergySkins";
            // Registered as a persistent listener, so the used-to event calls the A/B test's
            // RemoveEnergy the way an inspector-wired call would.
            UnityEditor.Events.UnityEventTools.AddPersistentListener(refs.usedToModule_multipleEnergySkins.usedToModule.usedToEvent, refs.aBTest_RemoveNewEnergy_SnakeIO.RemoveEnergy);
            Manager<UsedToManager_ShopSkins>(root).managersRefs = refs;
        }

        /// <summary>
        /// Builds two particle systems per effect. One is a prefab: non-looping, one second long,
        /// not playing on awake, tinted with the given colour. The other is a scene emitter under
        /// the root, which refers to that prefab. The scene emitter is returned, with
        /// auto-recycling turned off.
        /// </summary>
        static EmitParticlesCyborg Emitter(string name, Transform root, Color color)
        {
            GameObject prefab = EngineLoop.NewPrefab(name);
            ParticleSystem system = prefab.AddComponent<ParticleSystem>();
            ParticleSystem.MainModule main = system.main;
            main.loop = false;
            main.duration = 1f;
            main.startLifetime = 1f;
            main.playOnAwake = false;
            main.startColor = color;
            prefab.AddComponent<EmitParticlesCyborg>().particleSystemMine = system;
            GameObject scene = Art.Object(name + "Emitter", Vector3.zero, root);
            ParticleSystem sceneSystem = scene.AddComponent<ParticleSystem>();
            ParticleSystem.MainModule sceneMain = sceneSystem.main;
            sceneMain.playOnAwake = false;
            sceneMain.startLifetime = 1f;
            EmitParticlesCyborg emitter = scene.AddComponent<EmitParticlesCyborg>();
            emitter.particleSystemMine = sceneSystem;
            emitter.prefabRef = prefab;
            emitter.autoRecycle = false;
            return emitter;
        }

        static void BuildVfxAndSound(ManagersRefs refs, Transform root)
        {
            refs.vFXManager = Manager<VFXManager>(root);
            refs.vFXParticlesManager = Manager<VFXParticlesManager>(root);
            // Three effects: yellow star particles, and white particles for collecting energy and
            // for exploding body parts.
            refs.vFXParticlesManager.StarCollection = Emitter("StarParticles", root, Color.yellow);
            refs.vFXParticlesManager.SnakeIO_CollectEnergy = Emitter("CollectEnergyParticles", root, Color.white);
            refs.vFXParticlesManager.SnakeIO_ExplodeBodyPart = Emitter("ExplodeParticles", root, Color.white);

            ClaireSFX claire = Manager<ClaireSFX>(root);
            // The sound pool has four sources, all children of the SFX manager, created with 0.1
            // as the last Art.Sound argument; the two cues below use 1.
            claire.audioSourcesPool = new AudioSource[4];
            for (int i = 0; i < 4; i++) claire.audioSourcesPool[i] = Art.Sound("SFXSource" + i, claire.transform, 0.1f);
            SFXCollection2D collection = Manager<SFXCollection2D>(root);
            collection.newCharacter_moveItRight = Art.Sound("UnlockSound", collection.transform, 1f);
            collection.highScore_moveItRight = Art.Sound("HighscoreSound", collection.transform, 1f);

            OLScoreManager score = Manager<OLScoreManager>(root);
            // The score manager plays its high score on the same audio source the 2D collection
            // holds, rather than on its own.
            score.highscoreAudioSource = collection.highScore_moveItRight;
            Manager<OLScoreStreakManager>(root);
        }

        /// <summary>Three ground looks (black, green, white), the water and the background colour per ground.</summary>
        static void BuildGrounds(ManagersRefs refs, Transform root)
        {
            // The water sits at y -0.5, below the 60 by 60 ground slab whose centre is at -0.1.
            // Every ground look shares that one slab and its single material.
            GameObject water = Art.Object("Water", new Vector3(0f, -0.5f, 0f));
            EnvironmentRefs environment = Manager<EnvironmentRefs>(root);
            environment.waterGOs = new[] { water };
            GameObject groundMesh = Art.Object("Ground", new Vector3(0f, -0.1f, 0f));
            groundMesh.AddComponent<MeshFilter>().sharedMesh = Art.Mesh("ground", new Vector3(60f, 0.1f, 60f));
            MeshRenderer groundRenderer = groundMesh.AddComponent<MeshRenderer>();
            groundRenderer.sharedMaterial = new Material((Shader)null) { name = "GroundMaterial" };

            GroundSkinsModule module = Manager<GroundSkinsModule>(root);
            module.managersRefs = refs;
            module.waterParent = water;
            refs.groundSkinsModule = module;
            EnergySkinGroupsList groups = SceneAssets.EnergySkinGroups();
            // Each ground needs its own energy group, so the list must hold at least three
            // entries. Black and green show the water; white does not.
            module.oldBlack = Ground("GroundOldBlack", module.transform, groundMesh, new Color(0.1f, 0.1f, 0.1f), Assets.com.DalteNo.snakeIO.enums.ColorsEnum.Black, groups.list[0], true);
            module.greenFlat = Ground("GroundGreenFlat", module.transform, groundMesh, new Color(0.2f, 0.6f, 0.2f), Assets.com.DalteNo.snakeIO.enums.ColorsEnum.Green, groups.list[1], true);
            module.white = Ground("GroundWhite", module.transform, groundMesh, Color.white, Assets.com.DalteNo.snakeIO.enums.ColorsEnum.White, groups.list[2], false);
            module.list = new List<GroundSkin> { module.oldBlack, module.greenFlat, module.white };
            // Black is both the first selected look and the manager's default.
            module.lastSelectedSkin = module.oldBlack;

            refs.groundSkinsManager = Manager<GroundSkinsManager>(root);
            refs.groundSkinsManager.managersRefs = refs;
            refs.groundSkinsManager.defaultSkin = module.oldBlack;
            // White is the one ground the new-grounds A/B test is given to remove.
            refs.newGroundsABTestManager.groundsToRemove = new List<GroundSkin> { module.white };
        }

        /// <summary>
        /// Wraps one ground look in a GroundSkin on its own object. It points at the shared slab
        /// and material, and carries its colour, a colour hidden on it, an energy group and a water
        /// flag. The camera colour is the ground colour times 0.8, alpha included: green (0.2, 0.6,
        /// 0.2, 1) becomes (0.16, 0.48, 0.16, 0.8).
        /// </summary>
        internal static GroundSkin Ground(string name, Transform parent, GameObject groundMesh, Color color, Assets.com.DalteNo.snakeIO.enums.ColorsEnum hides, EnergySkinGroupSO energy, bool water)
        {
            GroundSkin skin = Art.Object(name, Vector3.zero, parent).AddComponent<GroundSkin>();
            skin.colorToPreventVisibility = hides;
            skin.energySkinGroupSO = energy;
            skin.groundReference = groundMesh;
            skin.materialReference = groundMesh.GetComponent<MeshRenderer>().sharedMaterial;
            skin.color = color;
            skin.cameraColor3 = color * 0.8f;
            // Each look gets its own blank 4 by 4 texture, tiled 10 times in each direction.
            skin.texture = new Texture2D(4, 4) { name = name + "Texture" };
            skin.textureTiling = Vector2.one * 10f;
            skin.waterEnabled = water;
            return skin;
        }
    }
}
