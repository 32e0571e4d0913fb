using System.Collections.Generic;
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.shop;
using Assets.com.cyborgAssets.shop.shopArrowsGUI;
using Assets.com.DalteNo.snakeIO.groundSkins;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.managers.editorManagers;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using Assets.com.DalteNo.snakeIO.trailer;
using Assets.com.DalteNo.snakeIO.trailer.calraVo;
using Assets.com.DalteNo.snakeIO.trailer.choreographySystem;
using Assets.com.DalteNo.snakeIO.trailer.profiling;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using UnityStandIn;

namespace Player.Scenes
{
    /// <summary>
    /// The trailer scene: the game scene (GameScene.Build) with the trailer and debug-panel tools
    /// added, as the scene file would hold them:
    /// <list type="bullet">
    /// <item>Managers tagged "ManagersRefs", its guiInGame (ProgressBarCanvas, ScoreBoardCanvas,
    /// JoystickCanvas) and fpsGUI (FPSCanvas); TutorialCanvas tagged "TutorialCanvas_GO";</item>
    /// <item>the trailer's own shop (the game's items plus "Dragon_Snaky", the Dragon skin) and the
    /// trailer skins Truck, TrainGreen, TrainBlue and Pink;</item>
    /// <item>five more ground skins (GroundPolyGrey, GroundStripedGrey, GroundInkscapeGrey,
    /// GroundInkscapeGreyLighter, GroundGreenAngled) and the two white ones for the green screen
    /// (GroundPolyWhite, GroundStripesWhite), all in the ground list; only the black ground shows
    /// at first, as the trailer turns the default ground system off;</item>
    /// <item>each scene snake: its TimelinePoint moved to the scene's root (the recorded motion is
    /// in world space) and named after it (PlayerTimelinePoint, AI1TimelinePoint...), with an
    /// Animator (the module's animatorMine); its aiOrder (AI1..AI5: 0..4), its trailer skins, and
    /// its outline for every snake, not the local player's only (off on the AI until asked for);</item>
    /// <item>EditorManager (tag "EditorManager"), TrailerRefs, TrailerManager (with the AI snake
    /// prefab and the inactive-camera TrailerCamera), TimelineManagerTrailerSnakeIO (with its
    /// PlayableDirector), TimelinePlayer, CalraVoDashboard, VoodooCameraDashboard (with the camera
    /// presets), MovementProfiler_SnakerIO, ThumbTracker / CharacterTracker with their hidden
    /// canvases, and SRDebuggerButton, which opens the debug panel;</item>
    /// <item>two recorded trailers: FirstTimeline (the player and AI1..AI3; AI4 and AI5 sit it out)
    /// and Kill5SnakesTimeline (the player and all five AI).</item>
    /// </list>
    /// </summary>
    public static class TrailerScene
    {
        public const string Name = "Trailer";

        /// <summary>Seconds each recorded movement lasts.</summary>
        const float RecordingSeconds = 5f;

        public static void Build()
        {
            GameScene.Build();

            ManagersRefs refs = GameObject.Find("Managers").GetComponent<ManagersRefs>();
            // TimelineManagerTrailerSnakeIO.Awake finds the managers by this tag.
            refs.gameObject.tag = "ManagersRefs";
            refs.tutorialCanvas.tag = "TutorialCanvas_GO";

            GameObject fps = Art.UiCanvas("FPSCanvas", 30);
            Art.UiText("FPSLabel", fps.transform, "60 FPS", -400f, 900f);
            refs.fpsGUI = fps;
            refs.guiInGame = new[] { GameObject.Find("ProgressBarCanvas"), GameObject.Find("ScoreBoardCanvas"), GameObject.Find("JoystickCanvas") };

            UseTrailerShop(refs);
            AddGrounds(refs, out GroundSkin polyWhite, out GroundSkin stripesWhite);
            SnakeRefsCore[] snakes = PrepareSnakes();

            GameObject editorManager = new GameObject("EditorManager");
            editorManager.tag = "EditorManager";
            EditorManagerSnakeIO editor = editorManager.AddComponent<EditorManagerSnakeIO>();

            TrailerRefs trailerRefs = new GameObject("TrailerRefs").AddComponent<TrailerRefs>();
            TrailerManager trailerManager = new GameObject("TrailerManager").AddComponent<TrailerManager>();
            TimelineManagerTrailerSnakeIO timelineManager = new GameObject("TimelineManagerTrailerSnakeIO").AddComponent<TimelineManagerTrailerSnakeIO>();
            TimelinePlayer timelinePlayer = new GameObject("TimelinePlayer").AddComponent<TimelinePlayer>();
            CalraVoDashboard calraVo = new GameObject("CalraVoDashboard").AddComponent<CalraVoDashboard>();
            VoodooCameraDashboard cameraDashboard = new GameObject("VoodooCameraDashboard").AddComponent<VoodooCameraDashboard>();
            MovementProfiler_SnakerIO profiler = new GameObject("MovementProfiler_SnakerIO").AddComponent<MovementProfiler_SnakerIO>();

            trailerRefs.trailerManager = trailerManager;
            trailerRefs.timelineManagerTrailerSnakeIO = timelineManager;
            trailerRefs.calraVoDashboard = calraVo;
            trailerRefs.voodooCameraDashboard = cameraDashboard;
            trailerRefs.timelinePlayer = timelinePlayer;
            trailerRefs.aBTest_SyncTransforms = refs.abTest_SyncTransforms;
            trailerRefs.movementProfiler_SnakerIO = profiler;
            // Set here rather than found at Awake: the tutorial canvas is inactive then, and a tag
            // search only finds active objects.
            trailerRefs.autoRefs = false;
            trailerRefs.tutorialCanvas = refs.tutorialCanvas;
            trailerRefs.editorManager = editor;

            trailerManager.snakePrefab = SnakePrefab();
            trailerManager.trailerCamera = TrailerCamera();
            trailerManager.fpsGUI = fps;
            trailerManager.skinDragon = SnakeParts.Skin("Dragon");
            trailerManager.skinGreen = SnakeParts.Skin("Green");
            trailerManager.skinBlue = SnakeParts.Skin("Blue");
            trailerManager.skinTruck = TrailerSkin("Truck");
            trailerManager.skinTrainGreen = TrailerSkin("TrainGreen");
            trailerManager.skinTrainBlue = TrailerSkin("TrainBlue");
            trailerManager.skinPink = TrailerSkin("Pink");

            TimelineSO_SnakeIO first = FirstTimeline(snakes);
            TimelineSO_SnakeIO kill5 = Kill5SnakesTimeline(snakes);
            PlayableDirector director = timelineManager.gameObject.AddComponent<PlayableDirector>();
            director.playableAsset = first.timelineAsset;
            timelineManager.playableDirector = director;
            timelineManager.targetTimelineSO = first;
            timelineManager.trailerManager = trailerManager;

            timelinePlayer.trailerRefs = trailerRefs;
            timelinePlayer.t_1_firstTimeline = first;
            timelinePlayer.t_3_kill5SnakesTimeline = kill5;
            timelinePlayer.t_5_kill5SnakesTimeline = kill5;

            calraVo.trailerRefs = trailerRefs;
            calraVo.groundPolyWhite = polyWhite;
            calraVo.whiteStripes = stripesWhite;
            calraVo.srDebuggerButton = SRDebuggerButton();

            cameraDashboard.trailerRefs = trailerRefs;
            cameraDashboard.trailerManager = trailerManager;
            cameraDashboard.defaultData = CameraData(new Vector3(0f, 25f, -12f), new Vector3(60f, 0f, 0f), 60f);
            cameraDashboard.topViewData = CameraData(new Vector3(0f, 40f, 0f), new Vector3(90f, 0f, 0f), 60f);
            cameraDashboard.belowGroundViewData = CameraData(new Vector3(0f, -4f, -10f), new Vector3(-20f, 0f, 0f), 70f);
            cameraDashboard.overHeadViewData = CameraData(new Vector3(0f, 6f, -6f), new Vector3(45f, 0f, 0f), 50f);

            profiler.trailerRefs = trailerRefs;
            profiler.targetEnergyCount = 60;
            profiler.maxLength = 150;

            Trackers();
        }

        #region assets

        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static Object loadedRun;

        /// <summary>Made once a run, like SceneAssets (a run has its own skins list, so that marks it).</summary>
        static T Get<T>(string name, System.Func<T> create) where T : Object
        {
            if (!ReferenceEquals(loadedRun, SnakeParts.Skins()))
            {
                loaded.Clear();
                loadedRun = SnakeParts.Skins();
            }
            if (!loaded.TryGetValue(name, out Object asset) || asset == null)
            {
                asset = create();
                asset.name = name;
                loaded[name] = asset;
            }
            return (T)asset;
        }

        /// <summary>A trailer skin: the art of a game skin in another colour (Truck, TrainGreen, TrainBlue, Pink).</summary>
        static SnakeSkinSO TrailerSkin(string name)
        {
            return Get(name, () =>
            {
                string art;
                Color color;
                switch (name)
                {
                    case "Truck": art = "Black"; color = new Color(0.45f, 0.3f, 0.15f); break;
                    case "TrainGreen": art = "Green"; color = new Color(0.1f, 0.5f, 0.1f); break;
                    case "TrainBlue": art = "Blue"; color = new Color(0.1f, 0.2f, 0.6f); break;
                    default: art = "Red"; color = new Color(1f, 0.4f, 0.7f); break;
                }
                SnakeSkinSO skin = Object.Instantiate(SnakeParts.Skin(art));
                skin.color = color;
                skin.colorToPreventGroundVisibility = Assets.com.DalteNo.snakeIO.enums.ColorsEnum.None;
                return skin;
            });
        }

        /// <summary>
        /// The trailer's shop: the game's skins plus "Dragon_Snaky" (the Dragon skin, 1000 coins),
        /// which TrailerManager selects whenever it dresses the player.
        /// </summary>
        static ShopItems TrailerShopItems()
        {
            return Get("TrailerShopItems", () =>
            {
                ShopItems game = SceneAssets.SnakeShopItems();
                ShopItems shop = ScriptableObject.CreateInstance<ShopItems>();
                shop.shopItemsList = new List<ShopSingleItem>();
                foreach (ShopSingleItem item in game.shopItemsList)
                {
                    shop.shopItemsList.Add(SceneAssets.Item(item.uniqueSaveID, item.price, item.isAchievementType ? item.achievemntTypeUniqueSaveID : null, item.achievementPointsToUnlock, item.startSelected, item.displayName, SnakeParts.SkinForShopItem(item.uniqueSaveID)));
                }
                shop.shopItemsList.Add(SceneAssets.Item("Dragon_Snaky", 1000, null, 0, false, "Snaky Dragon", SnakeParts.Skin("Dragon")));
                shop.achievementTypesList = new List<AchievementType>();
                foreach (AchievementType type in game.achievementTypesList)
                {
                    shop.achievementTypesList.Add(new AchievementType
                    {
                        uniqueSaveID = type.uniqueSaveID,
                        descriptionBeforeValue = type.descriptionBeforeValue,
                        descriptionAfterValue = type.descriptionAfterValue,
                        showSumOfTotalText = type.showSumOfTotalText,
                        savedData = new AchievementTypeSavedData(),
                    });
                }
                return shop;
            });
        }

        static ShopItemsContainer TrailerShopItemsContainer()
        {
            return Get("TrailerShopItemsContainer", () =>
            {
                ShopItemsContainer container = ScriptableObject.CreateInstance<ShopItemsContainer>();
                container.shopItems = TrailerShopItems();
                return container;
            });
        }

        /// <summary>
        /// An AI snake as a prefab asset (TrailerManager.EnemyAdd1 instantiates it): the game's
        /// snake, kept in an asset holder so no scene finder sees it.
        /// </summary>
        static GameObject SnakePrefab()
        {
            return Get("SnakePrefabAsset", () =>
            {
                GameObject holder = EngineLoop.NewPrefab("SnakePrefabAsset");
                SnakeRefsCore snake = SnakeParts.Snake("Enemy", PlayerType.AI, Vector3.zero, null);
                snake.transform.SetParent(holder.transform, false);
                snake.timelineModule.animatorMine = snake.timelinePoint.gameObject.AddComponent<Animator>();
                snake.timelineModule.aiOrder = 100;
                snake.snakeOutlineModule.enableForLocalPlayerOnly = false;
                snake.snakeOutlineModule.enableOutline = false;
                return holder;
            }).transform.GetChild(0).gameObject;
        }

        #endregion

        #region game scene additions

        /// <summary>The trailer scene's game objects use the trailer shop (ManagersRefs and the shop panel).</summary>
        static void UseTrailerShop(ManagersRefs refs)
        {
            refs.shopItems = TrailerShopItems();
            GameObject panel = EngineLoop.FindAny("ShopPanelPanel");
            panel.GetComponent<ShopGUIManager>().shopItemsContainer = TrailerShopItemsContainer();
            panel.GetComponent<ShopArrowsGUIRefs>().shopItemsContainer = TrailerShopItemsContainer();
        }

        /// <summary>The other ground looks the trailer buttons name, in the ground list; only the black ground shows at first.</summary>
        static void AddGrounds(ManagersRefs refs, out GroundSkin polyWhite, out GroundSkin stripesWhite)
        {
            GroundSkinsModule module = refs.groundSkinsModule;
            GameObject groundMesh = module.oldBlack.groundReference;
            var energy = SceneAssets.EnergySkinGroups().list;
            module.polyGrey = GameScene.Ground("GroundPolyGrey", module.transform, groundMesh, new Color(0.5f, 0.5f, 0.5f), Assets.com.DalteNo.snakeIO.enums.ColorsEnum.None, energy[0], true);
            module.stripedGrey = GameScene.Ground("GroundStripedGrey", module.transform, groundMesh, new Color(0.55f, 0.55f, 0.55f), Assets.com.DalteNo.snakeIO.enums.ColorsEnum.None, energy[0], true);
            module.inkScapeGrey = GameScene.Ground("GroundInkscapeGrey", module.transform, groundMesh, new Color(0.4f, 0.4f, 0.45f), Assets.com.DalteNo.snakeIO.enums.ColorsEnum.None, energy[0], true);
            module.inkScapeGreyLighert1 = GameScene.Ground("GroundInkscapeGreyLighter", module.transform, groundMesh, new Color(0.6f, 0.6f, 0.65f), Assets.com.DalteNo.snakeIO.enums.ColorsEnum.None, energy[0], true);
            module.greenAngled = GameScene.Ground("GroundGreenAngled", module.transform, groundMesh, new Color(0.25f, 0.55f, 0.2f), Assets.com.DalteNo.snakeIO.enums.ColorsEnum.None, energy[1], true);
            polyWhite = GameScene.Ground("GroundPolyWhite", module.transform, groundMesh, Color.white, Assets.com.DalteNo.snakeIO.enums.ColorsEnum.None, energy[2], false);
            stripesWhite = GameScene.Ground("GroundStripesWhite", module.transform, groundMesh, Color.white, Assets.com.DalteNo.snakeIO.enums.ColorsEnum.None, energy[2], false);
            module.greenAngled.colorToPreventVisibility = Assets.com.DalteNo.snakeIO.enums.ColorsEnum.Green;
            module.list.AddRange(new[] { module.polyGrey, module.stripedGrey, module.inkScapeGrey, module.inkScapeGreyLighert1, module.greenAngled, polyWhite, stripesWhite });
            foreach (GroundSkin skin in module.list)
            {
                skin.gameObject.SetActive(skin == module.oldBlack);
            }
        }

        /// <summary>
        /// The scene snakes as the trailer needs them: an Animator on the timeline point, the AI's
        /// order (AI1 first) and the skins worn in the trailer. Returns Player, AI1..AI5.
        /// </summary>
        static SnakeRefsCore[] PrepareSnakes()
        {
            string[] names = { "Player", "AI1", "AI2", "AI3", "AI4", "AI5" };
            string[] skins = { "Dragon", "Red", "Blue", "Gold", "TrainGreen", "Pink" };
            SnakeRefsCore[] snakes = new SnakeRefsCore[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                SnakeRefsCore snake = GameObject.Find(names[i]).GetComponent<SnakeRefsCore>();
                TimelineModule timeline = snake.timelineModule;
                // The recorded motion is in world space, so the point the timeline moves sits at the
                // scene's root: any snake can play any track.
                snake.timelinePoint.SetParent(null, true);
                snake.timelinePoint.name = names[i] + "TimelinePoint";
                timeline.animatorMine = snake.timelinePoint.gameObject.AddComponent<Animator>();
                timeline.aiOrder = i - 1;
                timeline.skinDefault = SnakeParts.Skin(skins[i]) ?? TrailerSkin(skins[i]);
                // The trailer's white outline goes on every snake; the AI start without it.
                snake.snakeOutlineModule.enableForLocalPlayerOnly = false;
                snake.snakeOutlineModule.enableOutline = snake.IsLocalPlayer();
                snakes[i] = snake;
            }
            // The green train would hide on a green ground.
            snakes[4].timelineModule.skinGreenGround = TrailerSkin("TrainBlue");
            return snakes;
        }

        /// <summary>The trailer's second camera: where the main camera is, turned like it, its Camera off; not the follow singleton.</summary>
        static CameraFollowCyborg TrailerCamera()
        {
            Camera main = GameObject.Find("Main Camera").GetComponent<Camera>();
            GameObject go = Art.Object("TrailerCamera", main.transform.position);
            go.transform.rotation = main.transform.rotation;
            // A copy of the main camera keeps its tag, so Camera.main is this one while it renders.
            go.tag = "MainCamera";
            Camera camera = go.AddComponent<Camera>();
            camera.fieldOfView = main.fieldOfView;
            camera.enabled = false;
            CameraFollowCyborg follow = go.AddComponent<CameraFollowCyborg>();
            follow.isSimpleSingleton = false;
            follow.cameraMine = camera;
            return follow;
        }

        static CameraData_SnakerIO CameraData(Vector3 offset, Vector3 rotation, float fieldOfView)
        {
            return new CameraData_SnakerIO
            {
                position = offset,
                cameraFollowCyborgOffset = offset,
                localRotation = rotation,
                fieldOfView = fieldOfView,
            };
        }

        /// <summary>The debug panel's on-screen button, top right: opens SRDebugger on its Options tab.</summary>
        static Image SRDebuggerButton()
        {
            GameObject canvas = Art.UiCanvas("SRDebuggerCanvas", 50);
            Button button = Art.UiButton("SRDebuggerButton", canvas.transform, null, 480f, 900f, 100f, 100f);
            VoodooOpenSRDebuggerButton opener = button.gameObject.AddComponent<VoodooOpenSRDebuggerButton>();
            UnityEditor.Events.UnityEventTools.AddPersistentListener(button.onClick, opener.ShowSRDebugger);
            return (Image)button.targetGraphic;
        }

        /// <summary>The thumb tracker and the character tracker, each with its hidden overlay canvas.</summary>
        static void Trackers()
        {
            GameObject thumbCanvas = Art.UiCanvas("ThumbTrackerCanvas", 45);
            Image thumb = Art.UiImage("ThumbImage", thumbCanvas.transform, 0f, 0f, 120f, 120f);
            thumb.raycastTarget = false;
            thumbCanvas.SetActive(false);
            ThumbTracker_Cyborg thumbTracker = new GameObject("ThumbTracker").AddComponent<ThumbTracker_Cyborg>();
            thumbTracker.canvasGO = thumbCanvas;
            thumbTracker.thumbImage = thumb.rectTransform;

            GameObject characterCanvas = Art.UiCanvas("CharacterTrackerCanvas", 45);
            Image characterThumb = Art.UiImage("CharacterThumbImage", characterCanvas.transform, 0f, 0f, 120f, 120f);
            characterThumb.raycastTarget = false;
            characterCanvas.SetActive(false);
            CharacterThumbTracker_Cyborg characterTracker = new GameObject("CharacterTracker").AddComponent<CharacterThumbTracker_Cyborg>();
            characterTracker.canvasGO = characterCanvas;
            characterTracker.thumbImage = characterThumb.rectTransform;
            characterTracker.offset = new Vector2(60f, -60f);
        }

        #endregion

        #region recorded trailers

        /// <summary>A snake's recorded part: it starts at from, faces along to - from, and its point reaches to after RecordingSeconds.</summary>
        struct Part
        {
            public Vector3 from;
            public Vector3 to;
            public string skin;
        }

        /// <summary>"1 - old movement": the player up the middle between AI1 and AI2, AI3 further left; AI4 and AI5 sit it out.</summary>
        static TimelineSO_SnakeIO FirstTimeline(SnakeRefsCore[] snakes)
        {
            return Get("FirstTimeline", () => Timeline("FirstTimeline", snakes, new[]
            {
                new Part { from = new Vector3(0f, 0f, -15f), to = new Vector3(0f, 0f, 15f), skin = null },
                new Part { from = new Vector3(-8f, 0f, -15f), to = new Vector3(-8f, 0f, 15f), skin = "Red" },
                new Part { from = new Vector3(8f, 0f, -15f), to = new Vector3(8f, 0f, 15f), skin = "Blue" },
                new Part { from = new Vector3(-16f, 0f, -12f), to = new Vector3(-16f, 0f, 18f), skin = "Gold" },
            }));
        }

        /// <summary>"5 - player kills 5 snakes": the player and all five AI, side by side.</summary>
        static TimelineSO_SnakeIO Kill5SnakesTimeline(SnakeRefsCore[] snakes)
        {
            return Get("Kill5SnakesTimeline", () => Timeline("Kill5SnakesTimeline", snakes, new[]
            {
                new Part { from = new Vector3(0f, 0f, -20f), to = new Vector3(0f, 0f, 10f), skin = null },
                new Part { from = new Vector3(-16f, 0f, -10f), to = new Vector3(-16f, 0f, 20f), skin = "Red" },
                new Part { from = new Vector3(-8f, 0f, -10f), to = new Vector3(-8f, 0f, 20f), skin = "Blue" },
                new Part { from = new Vector3(8f, 0f, -10f), to = new Vector3(8f, 0f, 20f), skin = "Gold" },
                new Part { from = new Vector3(16f, 0f, -10f), to = new Vector3(16f, 0f, 20f), skin = "Pink" },
                new Part { from = new Vector3(22f, 0f, -8f), to = new Vector3(22f, 0f, 12f), skin = "Truck" },
            }));
        }

        /// <summary>
        /// A trailer: parts[0] the local player, parts[i] the i-th AI by aiOrder. Root track 0 is
        /// the (empty) enabler track, track 1 the player's, tracks 2+ the AI's; each clip moves the
        /// timeline point bound to it (at the scene's root) in a straight line, in world space.
        /// </summary>
        static TimelineSO_SnakeIO Timeline(string name, SnakeRefsCore[] snakes, Part[] parts)
        {
            TimelineAsset asset = ScriptableObject.CreateInstance<TimelineAsset>();
            asset.name = name + "Asset";
            asset.CreateTrack<AnimationTrack>("Enabler");
            TimelineSO_SnakeIO timeline = ScriptableObject.CreateInstance<TimelineSO_SnakeIO>();
            timeline.timelineAsset = asset;
            timeline.list = new List<TimelineSnakeSO_SnakerIO>();
            for (int i = 0; i < parts.Length; i++)
            {
                Part part = parts[i];
                string snakeName = snakes[i].name;
                AnimationClip clip = new AnimationClip { name = name + "_" + snakeName };
                clip.SetCurve("", typeof(Transform), "localPosition.x", AnimationCurve.Linear(0f, part.from.x, RecordingSeconds, part.to.x));
                clip.SetCurve("", typeof(Transform), "localPosition.y", AnimationCurve.Linear(0f, part.from.y, RecordingSeconds, part.to.y));
                clip.SetCurve("", typeof(Transform), "localPosition.z", AnimationCurve.Linear(0f, part.from.z, RecordingSeconds, part.to.z));
                asset.CreateTrack<AnimationTrack>(snakeName + "Track").CreateClip(clip);

                TimelineSnakeSO_SnakerIO entry = ScriptableObject.CreateInstance<TimelineSnakeSO_SnakerIO>();
                entry.name = name + "_" + snakeName + "Entry";
                entry.animationClip = clip;
                entry.position = part.from;
                entry.eulerAngles = Quaternion.LookRotation(part.to - part.from).eulerAngles;
                entry.trailerSkin = part.skin == null ? null : SnakeParts.Skin(part.skin) ?? TrailerSkin(part.skin);
                entry.snakeSpeed = Vector3.Distance(part.from, part.to) / RecordingSeconds;
                entry.snakeLength = 8;
                entry.maxLength = 20;
                if (i == 0) timeline.localPlayer_TimelineSnakeSO = entry;
                else timeline.list.Add(entry);
            }
            return timeline;
        }

        #endregion
    }
}
