// Part of the Unity engine stand-in: the player loop Unity runs (object registry, lifecycle messages, frames, destroy queue, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;

namespace UnityStandIn
{
    /// <summary>
    /// The engine's main loop. The player program calls <see cref="RunFrames"/>; scripts only see
    /// its effects through the UnityEngine types.
    /// </summary>
    public static class EngineLoop
    {
        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<ScriptableObject> scriptableObjects = new List<ScriptableObject>();
        static readonly List<ScriptableObject> pendingScriptableObjects = new List<ScriptableObject>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static int deferDepth;
        static readonly List<GameObject> deferredObjects = new List<GameObject>();

        /// <summary>Frames per second of game time that <see cref="RunFrames"/> steps.</summary>
        public const int FramesPerSecond = 60;

        /// <summary>Called after each fixed step's FixedUpdate: the physics step hooks in here.</summary>
        public static event Action FixedStep;

        /// <summary>Called at the start of each frame, before Start and Update.</summary>
        public static event Action FrameStarted;

        /// <summary>
        /// Called each frame right after the scripts' Update: where outside libraries that run from
        /// their own hidden updater (tweens, timers) step. Kept across <see cref="Reset"/>.
        /// </summary>
        public static event Action Updated;

        /// <summary>Called by <see cref="Reset"/>: outside libraries drop what they hold for the old engine.</summary>
        public static event Action Resetting;

        internal static bool CreatingAssets { get; private set; }

        internal static int CreationSceneHandle
        {
            get { return SceneManager.creationHandle; }
        }

        #region Registry

        internal static void RegisterGameObject(GameObject go)
        {
            gameObjects.Add(go);
            if (deferDepth > 0) deferredObjects.Add(go);
        }

        internal static void RegisterComponent(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        internal static void ScriptableObjectCreated(ScriptableObject so)
        {
            scriptableObjects.Add(so);
            if (deferDepth > 0) pendingScriptableObjects.Add(so);
            else EnableScriptableObject(so);
        }

        static void EnableScriptableObject(ScriptableObject so)
        {
            if (so.enabledOnce || so.destroyed) return;
            so.enabledOnce = true;
            Messages.CallMessage(so, "Awake");
            Messages.CallMessage(so, "OnEnable");
        }

        internal static IEnumerable<GameObject> LiveGameObjects()
        {
            return gameObjects.Where(g => !g.destroyed && !g.IsAsset).ToArray();
        }

        /// <summary>The first object of that name in a loaded scene, active or not.</summary>
        public static GameObject FindAny(string name)
        {
            return LiveGameObjects().FirstOrDefault(g => g.name == name);
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                return scriptableObjects.Where(s => !s.destroyed && type.IsInstanceOfType(s)).Cast<Object>().ToArray();
            }
            if (type == typeof(GameObject))
            {
                return LiveGameObjects().Where(g => includeInactive || g.activeInHierarchy).Cast<Object>().ToArray();
            }
            return LiveGameObjects()
                .Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components)
                .Where(c => !c.destroyed && type.IsInstanceOfType(c))
                .Cast<Object>()
                .ToArray();
        }

        /// <summary>
        /// Makes a prefab asset: an object kept out of every scene. It gets no messages and no
        /// finder sees it; only its copies made by Instantiate live in the scene.
        /// </summary>
        public static GameObject NewPrefab(string name)
        {
            CreatingAssets = true;
            try
            {
                return new GameObject(name);
            }
            finally
            {
                CreatingAssets = false;
            }
        }

        #endregion

        #region Lifecycle

        /// <summary>Holds back Awake and OnEnable while a scene is being built, as Unity does while it loads one.</summary>
        internal static void BeginDefer()
        {
            deferDepth++;
        }

        internal static void EndDefer(bool sceneLoad)
        {
            deferDepth--;
            if (deferDepth > 0) return;
            GameObject[] created = deferredObjects.ToArray();
            deferredObjects.Clear();
            ScriptableObject[] assets = pendingScriptableObjects.ToArray();
            pendingScriptableObjects.Clear();
            foreach (ScriptableObject so in assets) EnableScriptableObject(so);
            if (sceneLoad)
            {
                foreach (GameObject go in created)
                {
                    if (go.destroyed || go.IsAsset) continue;
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is MonoBehaviour) Messages.CallMessage(c, "OnValidate");
                    }
                }
            }
            // The engine's own components (cameras, colliders, renderers) are set up as the scene
            // loads, before any script's Awake; then the scripts wake in order.
            foreach (bool scripts in new[] { false, true })
            {
                foreach (GameObject go in created)
                {
                    if (go.destroyed || go.IsAsset) continue;
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is MonoBehaviour == scripts) Refresh(c);
                    }
                }
            }
        }

        internal static bool Deferring
        {
            get { return deferDepth > 0; }
        }

        /// <summary>Brings a component's Awake / OnEnable / OnDisable state in line with its object.</summary>
        internal static void Refresh(Component c)
        {
            if (c.destroyed || deferDepth > 0) return;
            GameObject go = c.gameObject;
            if (go.IsAsset) return;
            if (go.activeInHierarchy && !c.awoken)
            {
                c.awoken = true;
                Messages.CallMessage(c, "Awake");
                if (c.destroyed) return;
            }
            bool shouldEnable = c.awoken && go.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
            if (shouldEnable && !c.enabledState)
            {
                c.enabledState = true;
                Messages.CallMessage(c, "OnEnable");
            }
            else if (!shouldEnable && c.enabledState)
            {
                c.enabledState = false;
                Messages.CallMessage(c, "OnDisable");
            }
            if (!go.activeInHierarchy && c is MonoBehaviour mb) Coroutines.StopAll(mb);
        }

        internal static void RefreshHierarchy(GameObject go)
        {
            foreach (Transform t in go.transform.GetComponentsInChildren<Transform>(true))
            {
                foreach (Component c in t.gameObject.components.ToArray()) Refresh(c);
            }
        }

        #endregion

        #region Destroy

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            switch (obj)
            {
                case GameObject go:
                    Transform[] all = go.transform.GetComponentsInChildren<Transform>(true);
                    foreach (Transform t in all)
                    {
                        foreach (Component c in t.gameObject.components.ToArray()) DisableForDestroy(c);
                    }
                    foreach (Transform t in all)
                    {
                        foreach (Component c in t.gameObject.components.ToArray()) FinishDestroy(c);
                        t.gameObject.destroyed = true;
                        gameObjects.Remove(t.gameObject);
                    }
                    if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                    break;
                case Transform tr:
                    DestroyNow(tr.gameObject);
                    break;
                case Component comp:
                    DisableForDestroy(comp);
                    FinishDestroy(comp);
                    comp.gameObject.RemoveComponent(comp);
                    break;
                case ScriptableObject so:
                    Messages.CallMessage(so, "OnDisable");
                    Messages.CallMessage(so, "OnDestroy");
                    so.destroyed = true;
                    scriptableObjects.Remove(so);
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        static void DisableForDestroy(Component c)
        {
            if (!c.enabledState) return;
            c.enabledState = false;
            Messages.CallMessage(c, "OnDisable");
        }

        static void FinishDestroy(Component c)
        {
            if (c.destroyed) return;
            if (c.awoken) Messages.CallMessage(c, "OnDestroy");
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                Coroutines.StopAll(mb);
                Invokes.Cancel(mb, null);
                behaviours.Remove(mb);
            }
        }

        /// <summary>Runs what Unity runs at the end of a frame outside the frame loop: due destroys and scene loads.</summary>
        public static void ProcessPending()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var due = destroyQueue.Where(p => p.Value <= Time.time).ToArray();
                foreach (var p in due) destroyQueue.Remove(p);
                foreach (var p in due) DestroyNow(p.Key);
                if (!SceneManager.ProcessPendingLoads() && due.Length == 0) return;
            }
        }

        #endregion

        #region Frames

        /// <summary>Runs one frame: Start, FixedUpdate and physics, Update, Invoke, coroutines, LateUpdate, end of frame.</summary>
        public static void RunFrame()
        {
            Time.BeginFrame(1f / FramesPerSecond);
            InputState.BeginFrame();
            FrameStarted?.Invoke();
            RunStarts();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f && Time.fixedDeltaTime > 0f)
            {
                Time.BeginFixedStep();
                CallAll("FixedUpdate");
                Physics2DWorld.Step(Time.fixedDeltaTime);
                Physics3DWorld.Step(Time.fixedDeltaTime);
                FixedStep?.Invoke();
                Coroutines.Resume(Coroutines.Phase.FixedUpdate);
                Time.EndFixedStep();
            }
            CallAll("Update");
            Updated?.Invoke();
            Invokes.Run();
            Coroutines.Resume(Coroutines.Phase.Update);
            CallAll("LateUpdate");
            Coroutines.Resume(Coroutines.Phase.EndOfFrame);
            ProcessPending();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        public static void RunSeconds(float seconds)
        {
            RunFrames(Mathf.RoundToInt(seconds * FramesPerSecond));
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.destroyed || !b.enabledState || b.started) continue;
                b.started = true;
                object result = Messages.CallMessage(b, "Start");
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.destroyed && b.enabledState && b.started) Messages.CallMessage(b, message);
            }
        }

        #endregion

        /// <summary>
        /// Ends the run as quitting does (every object gets OnDisable and OnDestroy), then forgets
        /// every object, scene and setting: a fresh engine, as at the start of the player.
        /// </summary>
        public static void Reset()
        {
            Resetting?.Invoke();
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && !go.isPrefabAsset) DestroyNow(go);
            }
            foreach (ScriptableObject so in scriptableObjects.ToArray()) DestroyNow(so);
            foreach (GameObject go in gameObjects.ToArray())
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            gameObjects.Clear();
            behaviours.Clear();
            scriptableObjects.Clear();
            pendingScriptableObjects.Clear();
            destroyQueue.Clear();
            deferredObjects.Clear();
            deferDepth = 0;
            FixedStep = null;
            FrameStarted = null;
            Coroutines.Clear();
            Invokes.Clear();
            Time.Reset();
            lock (Debug.History) Debug.History.Clear();
            Physics2DWorld.Reset();
            Physics3DWorld.Reset();
            RemoteSettings.Reset();
            InputState.Reset();
            Screen.Reset();
            SceneManager.Reset();
        }
    }
}
