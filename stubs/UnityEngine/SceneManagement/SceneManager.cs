// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes from the player's build list, loaded single or additive, unloaded, with their events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scenes are build indices kept in loaded by handle. Load and unload requests are queued and
    /// carried out by ProcessPendingLoads. A Single load first unloads every loaded scene, then
    /// builds the new one while new objects take its handle.
    /// </summary>
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        readonly int handleValue;

        internal Scene(int handle)
        {
            handleValue = handle;
        }

        public int handle
        {
            get { return handleValue; }
        }

        public string name
        {
            get { return SceneManager.NameOf(handleValue); }
        }

        public int buildIndex
        {
            get { return SceneManager.BuildIndexOf(handleValue); }
        }

        public string path
        {
            // Made from the name under a fixed folder, while Unity gives the scene asset's real
            // path.
            get { return "Assets/Scenes/" + name + ".unity"; }
        }

        public bool isLoaded
        {
            get { return SceneManager.IsLoaded(handleValue); }
        }

        public int rootCount
        {
            get { return GetRootGameObjects().Length; }
        }

        public bool IsValid()
        {
            return SceneManager.IsLoaded(handleValue) || handleValue == SceneManager.dontDestroyOnLoadHandle;
        }

        public GameObject[] GetRootGameObjects()
        {
            int h = handleValue;
            return EngineLoop.LiveGameObjects().Where(g => g.transform.parent == null && g.sceneHandle == h).ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.handleValue == b.handleValue; }
        public static bool operator !=(Scene a, Scene b) { return a.handleValue != b.handleValue; }
        public override bool Equals(object other) { return other is Scene s && s.handleValue == handleValue; }
        public override int GetHashCode() { return handleValue; }
    }

    public static class SceneManager
    {
        internal const int dontDestroyOnLoadHandle = -1;
        static readonly Dictionary<int, int> loaded = new Dictionary<int, int>();
        static readonly List<(int buildIndex, LoadSceneMode mode, AsyncOperation op, int readyFrame)> pending = new List<(int, LoadSceneMode, AsyncOperation, int)>();
        static readonly List<(int handle, AsyncOperation op)> pendingUnloads = new List<(int, AsyncOperation)>();
        static int nextHandle = 1;
        static int activeHandle;
        static int buildingHandle;

        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityEngine.Events.UnityAction<Scene> sceneUnloaded;
        public static event UnityEngine.Events.UnityAction<Scene, Scene> activeSceneChanged;

        internal static int creationHandle
        {
            get { return buildingHandle != 0 ? buildingHandle : activeHandle; }
        }

        public static int sceneCount
        {
            get { return loaded.Count; }
        }

        public static int sceneCountInBuildSettings
        {
            get { return BuildSettings.Count; }
        }

        internal static string NameOf(int handle)
        {
            if (handle == dontDestroyOnLoadHandle) return "DontDestroyOnLoad";
            return loaded.TryGetValue(handle, out int index) ? BuildSettings.NameAt(index) : null;
        }

        internal static int BuildIndexOf(int handle)
        {
            return loaded.TryGetValue(handle, out int index) ? index : -1;
        }

        internal static bool IsLoaded(int handle)
        {
            return loaded.ContainsKey(handle);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(activeHandle);
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Scene old = GetActiveScene();
            activeHandle = scene.handle;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        public static Scene GetSceneAt(int index)
        {
            return new Scene(loaded.Keys.ElementAt(index));
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (var pair in loaded)
            {
                if (BuildSettings.NameAt(pair.Value) == name) return new Scene(pair.Key);
            }
            return new Scene(0);
        }

        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            foreach (var pair in loaded)
            {
                if (pair.Value == buildIndex) return new Scene(pair.Key);
            }
            return new Scene(0);
        }

        #region Load

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            LoadScene(IndexOrError(sceneName), mode);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            Queue(sceneBuildIndex, mode, false);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Queue(sceneBuildIndex, LoadSceneMode.Single, true);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Queue(IndexOrError(sceneName), LoadSceneMode.Single, true);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            return Queue(sceneBuildIndex, mode, true);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return Queue(IndexOrError(sceneName), mode, true);
        }

        static int IndexOrError(string sceneName)
        {
            int index = BuildSettings.IndexOf(sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return index;
        }

        /// <summary>A load happens at the end of this frame; an asynchronous one at the end of the next.</summary>
        static AsyncOperation Queue(int buildIndex, LoadSceneMode mode, bool async)
        {
            if (buildIndex < 0 || buildIndex >= BuildSettings.Count)
            {
                if (buildIndex >= 0) Debug.LogError("Cannot load scene: Invalid scene with build index: " + buildIndex);
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            pending.Add((buildIndex, mode, op, Time.frameCount + (async ? 1 : 0)));
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return UnloadSceneAsync(GetSceneByName(sceneName));
        }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            return UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex));
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // Any loaded scene may be unloaded here, even the last one, which Unity refuses to
            // unload.
            if (!scene.isLoaded) return null;
            AsyncOperation op = new AsyncOperation();
            pendingUnloads.Add((scene.handle, op));
            return op;
        }

        /// <summary>Loads and unloads what was asked for; returns whether anything happened.</summary>
        internal static bool ProcessPendingLoads()
        {
            if (pending.Count == 0 && pendingUnloads.Count == 0) return false;
            var unloads = pendingUnloads.ToArray();
            pendingUnloads.Clear();
            foreach (var u in unloads)
            {
                Unload(u.handle);
                u.op.Complete();
            }
            var loads = pending.Where(l => l.readyFrame <= Time.frameCount).ToArray();
            foreach (var l in loads) pending.Remove(l);
            if (unloads.Length == 0 && loads.Length == 0) return false;
            foreach (var l in loads)
            {
                Load(l.buildIndex, l.mode);
                l.op.Complete();
            }
            return true;
        }

        /// <summary>Loads a scene at once (the player's start, and the tests).</summary>
        public static Scene LoadNow(int buildIndex, LoadSceneMode mode)
        {
            return Load(buildIndex, mode);
        }

        static Scene Load(int buildIndex, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (int h in loaded.Keys.ToArray()) Unload(h);
            }
            int handle = nextHandle++;
            loaded[handle] = buildIndex;
            // The active scene changes here without raising activeSceneChanged, which Unity raises
            // when a load makes another scene active.
            if (mode == LoadSceneMode.Single || activeHandle == 0) activeHandle = handle;
            buildingHandle = handle;
            EngineLoop.BeginDefer();
            try
            {
                BuildSettings.Build(buildIndex);
            }
            finally
            {
                buildingHandle = 0;
                EngineLoop.EndDefer(true);
            }
            if (mode == LoadSceneMode.Single) Time.LevelLoaded();
            Scene scene = new Scene(handle);
            sceneLoaded?.Invoke(scene, mode);
            return scene;
        }

        static void Unload(int handle)
        {
            Scene scene = new Scene(handle);
            foreach (GameObject go in scene.GetRootGameObjects()) EngineLoop.DestroyNow(go);
            loaded.Remove(handle);
            if (activeHandle == handle) activeHandle = loaded.Keys.FirstOrDefault();
            sceneUnloaded?.Invoke(scene);
        }

        #endregion

        internal static void Reset()
        {
            loaded.Clear();
            pending.Clear();
            pendingUnloads.Clear();
            activeHandle = 0;
            buildingHandle = 0;
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
        }
    }
}
