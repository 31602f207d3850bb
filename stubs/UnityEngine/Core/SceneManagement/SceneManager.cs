// Stands in for UnityEngine.SceneManagement (Unity engine): Scene, LoadSceneMode and SceneManager. Scenes are not
// files here: the start program registers a builder per scene (SceneManager.RegisterBuilder), which creates the
// scene's objects when the scene loads; their Awake/OnEnable follow once the builder returns, as in a loaded scene.
// LoadScene's scenes load at the start of the next frame; LoadSceneAsync's are activated one a frame, in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int id;

        public int handle { get { return id; } }
        public string name { get { return Info != null ? Info.name : null; } }
        public int buildIndex { get { return Info != null ? Info.buildIndex : -1; } }
        public bool isLoaded { get { return Info != null && Info.loaded; } }
        public int rootCount { get { return GetRootGameObjects().Length; } }
        public bool IsValid() { return Info != null; }

        internal SceneManager.Entry Info
        {
            get
            {
                SceneManager.Entry e;
                return SceneManager.scenes.TryGetValue(id, out e) ? e : null;
            }
        }

        /// <summary>
        /// An invalid or unloaded scene gives an empty array here; Unity throws an
        /// ArgumentException for it.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            int me = id;
            return Engine.gameObjects.FindAll(g => !g.destroyed && g.tr.parentTr == null && g.sceneIn.id == me).ToArray();
        }

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            rootGameObjects.AddRange(GetRootGameObjects());
        }

        public static bool operator ==(Scene a, Scene b) { return a.id == b.id; }
        public static bool operator !=(Scene a, Scene b) { return a.id != b.id; }
        public override bool Equals(object other) { return other is Scene && ((Scene)other).id == id; }
        public override int GetHashCode() { return id; }
    }

    public static partial class SceneManager
    {
        internal class Entry { internal string name; internal int buildIndex; internal bool loaded; }
        class Builder { internal string name; internal int buildIndex; internal Action<Scene> build; }
        class Request { internal Builder builder; internal LoadSceneMode mode; internal AsyncOperation op; internal bool async; }

        internal static readonly Dictionary<int, Entry> scenes = new Dictionary<int, Entry>();
        static readonly List<Scene> loaded = new List<Scene>();
        static readonly List<Builder> builders = new List<Builder>();
        static readonly List<Request> queue = new List<Request>();
        static int lastHandle;
        static Scene active = NewScene("Untitled", -1);
        static Scene building;
        static Scene ddol;

        /// <summary>Registers the builder of a scene: LoadScene by this name or build index calls it with the new,
        /// still empty scene; the objects it creates belong to that scene. Where names repeat, loading by name takes
        /// the lowest build index, as the build settings' first match.</summary>
        public static void RegisterBuilder(string sceneName, int buildIndex, Action<Scene> build)
        {
            builders.RemoveAll(b => b.buildIndex == buildIndex);
            builders.Add(new Builder { name = sceneName, buildIndex = buildIndex, build = build });
            builders.Sort((a, b) => a.buildIndex.CompareTo(b.buildIndex));
        }

        internal static Scene sceneForNewObjects { get { return building.id != 0 ? building : active; } }

        internal static Scene dontDestroyScene
        {
            get
            {
                if (ddol.id == 0) { ddol = NewScene("DontDestroyOnLoad", -1); loaded.Remove(ddol); }
                return ddol;
            }
        }

        static Scene NewScene(string name, int buildIndex)
        {
            Scene s = new Scene { id = ++lastHandle };
            scenes[s.id] = new Entry { name = name, buildIndex = buildIndex, loaded = true };
            loaded.Add(s);
            return s;
        }

        public static int sceneCount { get { return loaded.Count; } }
        public static Scene GetSceneAt(int index) { return loaded[index]; }
        public static Scene GetSceneByName(string name) { return loaded.Find(s => s.name == name); }
        public static Scene GetSceneByBuildIndex(int buildIndex) { return loaded.Find(s => s.buildIndex == buildIndex); }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded || scene == ddol) return false;
            SetActive(scene);
            return true;
        }

        internal static bool HasBuilder(int buildIndex) { return builders.Exists(b => b.buildIndex == buildIndex); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Enqueue(Find(sceneName, -1), mode, sceneName, false); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Enqueue(Find(null, sceneBuildIndex), mode, "#" + sceneBuildIndex, false); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Enqueue(Find(sceneName, -1), mode, sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return Enqueue(Find(null, sceneBuildIndex), mode, "#" + sceneBuildIndex); }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.isLoaded) return null;
            // The scene unloads at once and the returned operation is already complete; Unity
            // unloads over later frames and will not unload the last loaded scene.
            Unload(scene);
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex)); }
        public static bool UnloadScene(Scene scene) { return UnloadSceneAsync(scene) != null; }
        public static bool UnloadScene(string sceneName) { return UnloadSceneAsync(sceneName) != null; }
        public static bool UnloadScene(int sceneBuildIndex) { return UnloadSceneAsync(sceneBuildIndex) != null; }

        static Builder Find(string name, int buildIndex)
        {
            return builders.Find(b => name != null ? b.name == name || b.name.EndsWith("/" + name) : b.buildIndex == buildIndex);
        }

        static AsyncOperation Enqueue(Builder builder, LoadSceneMode mode, string asked, bool async = true)
        {
            if (builder == null)
            {
                Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            Request r = new Request { builder = builder, mode = mode, op = new AsyncOperation(), async = async };
            queue.Add(r);
            return r.op;
        }

        /// <summary>Called by the frame loop at the start of a frame: loads the queued scenes in order, stopping at
        /// an async load whose allowSceneActivation is false or after one async load.</summary>
        internal static void Update()
        {
            while (queue.Count > 0)
            {
                Request r = queue[0];
                if (!r.op.allowSceneActivation) { r.op.progress = 0.9f; return; }
                queue.RemoveAt(0);
                Load(r.builder, r.mode);
                r.op.Complete();
                if (r.async) return;
            }
        }

        internal static void LoadNow(int buildIndex, LoadSceneMode mode) { Load(Find(null, buildIndex), mode); }

        static void Load(Builder b, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (Scene s in loaded.ToArray()) Unload(s);
            Scene scene = NewScene(b.name, b.buildIndex);
            scenes[scene.id].loaded = false;
            Engine.deferAwake++;
            building = scene;
            try { b.build(scene); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = default(Scene); Engine.deferAwake--; }
            scenes[scene.id].loaded = true;
            if (mode == LoadSceneMode.Single || !active.isLoaded) SetActive(scene);
            foreach (GameObject go in Engine.gameObjects.ToArray())
                if (!go.destroyed && go.tr.parentTr == null) Engine.Activate(go);
            Loaded(scene, mode);
        }

        static void Unload(Scene scene)
        {
            foreach (GameObject go in scene.GetRootGameObjects()) Engine.DestroyNow(go);
            scenes[scene.id].loaded = false;
            loaded.Remove(scene);
            Unloaded(scene);
        }

        static void SetActive(Scene scene) { active = scene; }

        static partial void Loaded(Scene scene, LoadSceneMode mode);
        static partial void Unloaded(Scene scene);
    }
}
