// Stand-in for the Unity engine (UnityEngine.SceneManagement): not Unity's code. Scenes are not
// written: loading a scene runs the builder that the host registered under its name (an empty
// scene when none is), at the start of the next frame, as Unity loads them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(int handle, string name)
        {
            this.handle = handle;
            this.name = name;
        }

        public int handle { get; private set; }
        public string name { get; private set; }
        /// <summary>
        /// Unity gives the asset path of the scene file here, not its bare name.
        /// </summary>
        public string path { get { return this.name; } }
        /// <summary>
        /// Always -1, while Unity gives a scene listed in the build settings its index there.
        /// </summary>
        public int buildIndex { get { return -1; } }
        public bool isLoaded { get { var h = this.handle; return SceneManager.Loaded.Any(s => s.handle == h); } }

        public bool IsValid() { return this.handle != 0; }

        public GameObject[] GetRootGameObjects()
        {
            var handle = this.handle;
            return GameObject.All.Where(g => g.transform.parent == null && g.sceneHandle == handle).ToArray();
        }

        public int rootCount { get { return this.GetRootGameObjects().Length; } }

        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object other) { return other is Scene s && s.handle == this.handle; }
        public override int GetHashCode() { return this.handle; }
    }

    public static class SceneManager
    {
        internal static readonly List<Scene> Loaded = new List<Scene>();
        private static int nextHandle = 1;
        private static Scene active;
        private static Scene? building;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static Scene CreationScene { get { return building ?? active; } }

        /// <summary>Where DontDestroyOnLoad moves objects; not counted among the loaded scenes.</summary>
        internal static readonly Scene Kept = new Scene(-1, "DontDestroyOnLoad");

        internal static Scene SceneOf(int handle)
        {
            return handle == Kept.handle ? Kept : Loaded.FirstOrDefault(s => s.handle == handle);
        }

        internal static void Reset()
        {
            Loaded.Clear();
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
            active = new Scene(nextHandle++, "Main");
            Loaded.Add(active);
        }

        static SceneManager()
        {
            Reset();
        }

        public static int sceneCount { get { return Loaded.Count; } }

        public static Scene GetSceneAt(int index) { return Loaded[index]; }

        public static Scene GetActiveScene() { return active; }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            var previous = active;
            active = scene;
            activeSceneChanged?.Invoke(previous, scene);
            return true;
        }

        public static Scene GetSceneByName(string name) { return Loaded.FirstOrDefault(s => s.name == name); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var operation = new AsyncOperation();
            Host.FrameStartActions.Add(() =>
            {
                if (mode == LoadSceneMode.Single)
                {
                    foreach (var scene in Loaded.ToArray()) Unload(scene, true);
                }
                var loaded = new Scene(nextHandle++, sceneName);
                Loaded.Add(loaded);
                if (mode == LoadSceneMode.Single) SetActiveScene(loaded);
                Action build;
                if (Host.SceneBuilders.TryGetValue(sceneName, out build))
                {
                    building = loaded;
                    try { build(); } finally { building = null; }
                }
                Host.Trace("scene " + sceneName + " loaded" + (mode == LoadSceneMode.Additive ? " (additive)" : string.Empty));
                sceneLoaded?.Invoke(loaded, mode);
                operation.Complete();
            });
            return operation;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.isLoaded) throw new ArgumentException("Scene to unload is invalid");
            if (Loaded.Count <= 1)
            {
                Debug.LogWarning("Unloading the last loaded scene " + scene.name + " is not supported.");
                return null;
            }
            var operation = new AsyncOperation();
            Host.FrameStartActions.Add(() =>
            {
                if (scene.isLoaded) Unload(scene, false);
                operation.Complete();
            });
            return operation;
        }

        private static void Unload(Scene scene, bool single)
        {
            foreach (var root in scene.GetRootGameObjects()) root.DestroyNow();
            Loaded.Remove(scene);
            if (active == scene) active = Loaded.FirstOrDefault();
            if (!single) Host.Trace("scene " + scene.name + " unloaded");
            sceneUnloaded?.Invoke(scene);
        }
    }
}
