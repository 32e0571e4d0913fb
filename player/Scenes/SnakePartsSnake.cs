using Assets.com.cyborgAssets.callbacks.physics;
using Assets.com.cyborgAssets.finiteStateMachine.simpleFSM;
using Assets.com.cyborgAssets.ioGames.crown;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.snakeAI;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using Assets.DalteNo.snakeIO.snake;
using UnityEngine;
using UnityEngine.Events;
using UnityStandIn;

namespace Player.Scenes
{
    /// <summary>The scene snakes and the head prefab they all create at Start.</summary>
    public static partial class SnakeParts
    {
        /// <summary>
        /// One snake of the game scene, tagged "Player", with every module a snake prefab holds,
        /// all on the root (as SnakeRefsCore and SnakeController must be), and these children:
        /// HeadPoint (where SnakeModule puts the new head), PointToLookAtGradually, TimelinePoint,
        /// OpenHeadTrigger (SnakeHeadVFXTrigger), ArrowController (ArrowParent, ArrowBody; hidden at
        /// Start for AI) and AI (SnakeAIModule, its state machine and the three states: on every
        /// snake, as SnakeRefsCore.MakeItAI expects). The head and body parts are made at run time
        /// as children of the root. Only <paramref name="refs"/> itself is read here (kept in
        /// SnakeRefsCore.managersRefs); for the local player its shopItems, if set, get their skins
        /// (LinkShopSkins).
        /// </summary>
        public static SnakeRefsCore Snake(string name, PlayerType type, Vector3 position, ManagersRefs refs)
        {
            bool local = type == PlayerType.LocalPlayer;
            GameObject root = new GameObject(name);
            root.tag = "Player";
            root.transform.position = position;

            SnakeRefsCore core = root.AddComponent<SnakeRefsCore>();
            core.playerType = type;
            core.managersRefs = refs;
            core.headPrefab = HeadPrefab();
            core.bodyPrefab = Skin(DefaultSkinName).bodyPrefab;

            SnakeController controller = root.AddComponent<SnakeController>();
            controller.snakeRefsCore = core;
            controller.movementType = local ? SnakeController.MovementTypeEnum.virtualJoystick : SnakeController.MovementTypeEnum.AI;
            controller.updateMethodType = SnakeController.UpdateMethodEnum.update;
            controller.awakeDisabled = true;
            core.snakeController = controller;

            SnakeModule snakeModule = root.AddComponent<SnakeModule>();
            snakeModule.snakeRefsCore = core;
            snakeModule.headPoint = Child("HeadPoint", root.transform, Vector3.zero).transform;
            snakeModule.pointToLookAtGradually = Child("PointToLookAtGradually", root.transform, Vector3.zero).transform;
            snakeModule.Speed = 10f;
            snakeModule.maximumSpeed = 17f;
            snakeModule.AIMaximumSpeed = 16f;
            snakeModule.AI_DEFAULT_TOUCH_ROTATION_SPEED = 400f;
            snakeModule.AI_ESCAPE_ROTATION_SPEED = 300f;
            snakeModule.SetTouchRotationSpeed(400f);
            snakeModule.rotationSpeed = 50f;
            snakeModule.beginSize = 5;
            snakeModule.minDistanceToHead = 0.25f;
            snakeModule.minRecordDistance = 0.1f;
            snakeModule.distanceBetweenPieces = 1f;
            snakeModule.gradualRotation = true;
            snakeModule.zeroVelocityEveryFrame = true;
            snakeModule.autoCreateHead = true;
            snakeModule.snakeMovementType = SnakeMovementEnum.lerpBodyParts;
            snakeModule.lerpBodyPartsMethod = LerpBodyPartsMethod.transform;
            core.snakeModule = snakeModule;

            SnakeModule_MoveHeadOnly headOnly = root.AddComponent<SnakeModule_MoveHeadOnly>();
            headOnly.snakeRefsCore = core;
            core.snakeModule_MoveHeadOnly = headOnly;

            SnakeSizeModule size = root.AddComponent<SnakeSizeModule>();
            size.snakeRefsCore = core;
            size.snakeSizeListSO = SizeTable();
            size.maxScale = 3f;
            size.respawnSize = 6;
            size.maxLength = 150;
            size.pointsPerPiece = 10;
            size.speedIncrement = 0.5f;
            core.snakeSizeModule = size;

            IOPlayerData data = root.AddComponent<IOPlayerData>();
            data.snakeRefsCore = core;
            data.playerName = name;
            data.saveID = "IOPlayerData";
            core.ioPlayerData = data;

            SnakeDestroyerModule destroyer = root.AddComponent<SnakeDestroyerModule>();
            destroyer.snakeRefsCore = core;
            destroyer.snakesLayerMask = 1 << SnakeLayer;
            destroyer.colliders = new Collider[10];
            destroyer.nearbyPlayerRadius = 8f;
            destroyer.respawnAIAfter = 2.5f;
            destroyer.losingEnabled = true;
            core.SnakeDestroyerModule = destroyer;

            SnakeKillModule kill = root.AddComponent<SnakeKillModule>();
            kill.flashPlayerBodyWhite = local;
            kill.snakeRefsCore = core;
            core.snakeKillModule = kill;

            TimelineModule timeline = root.AddComponent<TimelineModule>();
            timeline.snakeRefsCore = core;
            core.timelineModule = timeline;
            core.timelinePoint = Child("TimelinePoint", root.transform, Vector3.zero).transform;

            SnakeSkinModule skin = root.AddComponent<SnakeSkinModule>();
            skin.snakeRefsCore = core;
            skin.testSkin = Skin(DefaultSkinName);
            // AI snakes re-skin when they match the local player or hide on the ground.
            skin.localPlayerUniqueSkinEnabled = !local;
            core.snakeSkinModule = skin;

            SnakeOutlineModule outline = root.AddComponent<SnakeOutlineModule>();
            outline.snakeRefsCore = core;
            core.snakeOutlineModule = outline;

            SnakeVFXModule vfx = root.AddComponent<SnakeVFXModule>();
            vfx.snakeRefsCore = core;
            core.snakeVFXModule = vfx;

            SnakeEatingVFX eating = root.AddComponent<SnakeEatingVFX>();
            eating.snakeRefsCore = core;
            core.snakeEatingVFX = eating;

            SnakeFlashBodyModule flash = root.AddComponent<SnakeFlashBodyModule>();
            flash.snakeRefsCore = core;
            flash.whiteMaterial = Get("SnakeFlashWhite", () => Mat("SnakeFlashWhite", Color.white));
            core.snakeFlashBodyModule = flash;

            core.openHeadTriggerTransform = OpenHeadTrigger(root.transform, core);
            core.snakeArrowController = Arrow(root.transform, core);
            core.snakeAIModule = AI(root.transform, core);

            if (local && refs != null)
            {
                // What SnakeRefsCore.Awake sets, set now as the inspector would: managers that wake
                // before the snakes (SaveManagerSnakeIO reads it in its Awake) find it.
                refs.localPlayer = core;
                LinkShopSkins(refs.shopItems);
            }
            return core;
        }

        /// <summary>
        /// The trigger that opens the mouth when food is near: a sphere ahead of the head (it takes
        /// the head's position in LateUpdate and its rotation in SnakeModule.Move), with a kinematic
        /// body of its own so it gets trigger messages.
        /// </summary>
        static Transform OpenHeadTrigger(Transform root, SnakeRefsCore core)
        {
            GameObject go = Child("OpenHeadTrigger", root, Vector3.zero);
            go.layer = OpenHeadTriggerLayer;
            SphereCollider collider = go.AddComponent<SphereCollider>();
            collider.isTrigger = true;
            collider.center = new Vector3(0f, 0f, 1.2f);
            collider.radius = 0.9f;
            Rigidbody body = go.AddComponent<Rigidbody>();
            body.isKinematic = true;
            body.useGravity = false;
            go.AddComponent<SnakeHeadVFXTrigger>().snakeRefsCore = core;
            return go.transform;
        }

        /// <summary>The direction arrow: SnakeModule moves the controller onto the head, the parent turns to the target, the body slides out with the stick's tilt.</summary>
        static SnakeArrowController Arrow(Transform root, SnakeRefsCore core)
        {
            GameObject go = Child("ArrowController", root, Vector3.zero);
            SnakeArrowController arrow = go.AddComponent<SnakeArrowController>();
            arrow.snakeRefsCore = core;
            arrow.arrowParent = Child("ArrowParent", go.transform, Vector3.zero).transform;
            GameObject body = Child("ArrowBody", arrow.arrowParent, new Vector3(0f, 0f, 1f));
            Model(body, new Vector3(0.6f, 0.05f, 0.8f), Get("SnakeArrowMaterial", () => Mat("SnakeArrow", Color.white)));
            arrow.arrowBody = body.transform;
            return arrow;
        }

        /// <summary>The AI: SnakeAIModule with its masks and a one-slot energy result array, the state machine and the three states.</summary>
        static SnakeAIModule AI(Transform root, SnakeRefsCore core)
        {
            GameObject go = Child("AI", root, Vector3.zero);
            SnakeAIModule ai = go.AddComponent<SnakeAIModule>();
            ai.snakeRefsCore = core;
            ai.snakeAIRefs = go.AddComponent<SnakeAIRefs>();
            ai.simpleStateMachineCyborg = go.AddComponent<SimpleStateMachineCyborg>();
            ai.wallLayerMask = 1 << WallLayer;
            ai.energyLayerMask = 1 << EnergyLayer;
            ai.otherSnakesLayerMask = 1 << SnakeLayer;
            ai.raycastResults = new Collider[1];
            ai.defaultNearEnergyRadius = 8f;
            ai.castDistance = 15f;
            ai.sphereRadius = 2f;

            ai.collectEnergyState = go.AddComponent<CollectEnergyState>();
            ai.collectEnergyState.snakeAIModule = ai;
            ai.collectEnergyState.simpleStateMachineCyborg = ai.simpleStateMachineCyborg;
            ai.wanderState = go.AddComponent<WanderState>();
            ai.wanderState.snakeAIModule = ai;
            ai.wanderState.simpleStateMachineCyborg = ai.simpleStateMachineCyborg;
            ai.moveForwardState = go.AddComponent<MoveForwardState>();
            ai.moveForwardState.snakeAIModule = ai;
            ai.moveForwardState.simpleStateMachineCyborg = ai.simpleStateMachineCyborg;
            return ai;
        }

        /// <summary>
        /// The head every snake instantiates at Start ("SnakeHead"), facing +z:
        /// <list type="bullet">
        /// <item>root on the snake layer: a dynamic Rigidbody without gravity (SnakeModule zeroes its
        /// velocity each step; a solid head needs a non-kinematic body to be stopped by the walls and
        /// to get OnCollisionEnter from other heads), SnakeBodyPart (isHead), SnakeHeadModule,
        /// SnakeHeadCollision, SnakeHeadVFX and the OnTriggerEnter / OnCollisionEnter callbacks whose
        /// listener is SnakeHeadVFX.CloseSnakeHead;</item>
        /// <item>FrontCollider (solid sphere r 0.5 at z 0.25, tag HeadFrontCollider) and
        /// BackCollider (solid sphere r 0.45 at z -0.25, tag HeadBackCollider) with their markers;</item>
        /// <item>Model (camera target) / Jaw (the mouth's rotation parent) / SkinParent / HeadSkin
        /// (the default Green head model), and Crown (CrownModuleCyborg, inactive);</item>
        /// <item>DustPoint, EnergyTweenPoint, ArrowPoint, and the AI probes: AIRayCenter, AIRayRight,
        /// AIRayLeft (30 degrees out) and CapsuleOrigin (z 3), CapsuleOriginRight / Left (x +-2.5, z 2,
        /// 45 degrees out), far enough that the 2-unit capsules never touch the head itself.</item>
        /// </list>
        /// </summary>
        static GameObject HeadPrefab()
        {
            return Get("SnakeHeadPrefab", () =>
            {
                GameObject head = EngineLoop.NewPrefab("SnakeHead");
                head.layer = SnakeLayer;
                Transform t = head.transform;

                Rigidbody body = head.AddComponent<Rigidbody>();
                body.isKinematic = false;
                body.useGravity = false;

                SnakeBodyPart part = head.AddComponent<SnakeBodyPart>();
                part.isHead = true;
                part.rigidbodyMine = body;

                SnakeHeadModule module = head.AddComponent<SnakeHeadModule>();
                module.rigidbodyMine = body;
                module.snakeBodyPart = part;

                GameObject front = Child("FrontCollider", t, new Vector3(0f, 0f, 0.25f));
                front.tag = "HeadFrontCollider";
                SphereCollider frontCollider = front.AddComponent<SphereCollider>();
                frontCollider.radius = 0.5f;
                module.snakeHeadFrontCollider = front.AddComponent<SnakeHeadFrontCollider>();

                GameObject back = Child("BackCollider", t, new Vector3(0f, 0f, -0.25f));
                back.tag = "HeadBackCollider";
                back.AddComponent<SphereCollider>().radius = 0.45f;
                module.snakeHeadBackCollider = back.AddComponent<SnakeHeadBackCollider>();

                GameObject model = Child("Model", t, Vector3.zero);
                module.snakeHead3DModelTransform = model.transform;
                GameObject jaw = Child("Jaw", model.transform, Vector3.zero);
                GameObject skinParent = Child("SkinParent", jaw.transform, Vector3.zero);
                module.skinParent = skinParent.transform;
                GameObject headSkin = Child("HeadSkin", skinParent.transform, Vector3.zero);
                SkinHeadModel(headSkin, Skin(DefaultSkinName).headPrefab.GetComponent<SnakeSkin_3DModelHeadRefs>().headMeshRenderer.sharedMaterial);
                module.skinTransform = headSkin.transform;
                GameObject crown = Child("Crown", model.transform, new Vector3(0f, 1.2f, 0f));
                module.crownModuleCyborg = crown.AddComponent<CrownModuleCyborg>();
                Model(crown, new Vector3(0.6f, 0.4f, 0.6f), Get("CrownMaterial", () => Mat("Crown", new Color(1f, 0.85f, 0f))));
                crown.SetActive(false);

                module.dustParticlesPoint = Child("DustPoint", t, new Vector3(0f, 0f, -0.4f)).transform;
                module.energyTweenToPoint = Child("EnergyTweenPoint", model.transform, new Vector3(0f, 0f, 0.4f)).transform;
                module.arrowPoint = Child("ArrowPoint", t, Vector3.zero).transform;

                Transform center = Probe("AIRayCenter", t, new Vector3(0f, 0f, 0.5f), 0f);
                Transform right = Probe("AIRayRight", t, new Vector3(0.4f, 0f, 0.4f), 30f);
                Transform left = Probe("AIRayLeft", t, new Vector3(-0.4f, 0f, 0.4f), -30f);
                module.aiWallRaycastOrigin = center;
                module.aiWallRaycastOriginArray = new[] { center, right, left };
                module.checkCapsuleOrigin = Probe("CapsuleOrigin", t, new Vector3(0f, 0f, 3f), 0f);
                module.checkCapsuleOriginRight = Probe("CapsuleOriginRight", t, new Vector3(2.5f, 0f, 2f), 45f);
                module.checkCapsuleOriginLeft = Probe("CapsuleOriginLeft", t, new Vector3(-2.5f, 0f, 2f), -45f);

                SnakeHeadCollision collision = head.AddComponent<SnakeHeadCollision>();
                collision.snakeHeadModule = module;
                collision.headFrontCollider = frontCollider;
                collision.frontHeadPoint = front.transform;
                module.snakeHeadCollision = collision;

                SnakeHeadVFX vfx = head.AddComponent<SnakeHeadVFX>();
                vfx.snakeHeadRotationParent = jaw.transform;

                module.onTriggerEnterCallbackCyborg = head.AddComponent<OnTriggerEnterCallbackCyborg>();
                UnityEditor.Events.UnityEventTools.AddPersistentListener(module.onTriggerEnterCallbackCyborg.onTriggerEnter, new UnityAction<Collider>(vfx.CloseSnakeHead));
                module.onCollisionCallback = head.AddComponent<OnCollisionEnterCallbackCyborg>();
                UnityEditor.Events.UnityEventTools.AddPersistentListener(module.onCollisionCallback.onCollisionEnter, new UnityAction<Collision>(vfx.CloseSnakeHead));
                return head;
            });
        }

        static Transform Probe(string name, Transform parent, Vector3 localPosition, float yaw)
        {
            Transform probe = Child(name, parent, localPosition).transform;
            probe.localRotation = Quaternion.Euler(0f, yaw, 0f);
            return probe;
        }
    }
}
