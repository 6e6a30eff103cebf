// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are named groups of root objects.
// Engine scene files are not read: the host builds a scene's roots through SceneManager.SceneBuilder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }
    public enum UnloadSceneOptions { None = 0, UnloadAllEmbeddedSceneObjects = 1 }

    internal sealed class SceneData
    {
        static int s_nextHandle;
        public readonly int handle = ++s_nextHandle;
        public string name;
        public string path;
        public int buildIndex = -1;
        public bool isLoaded;
    }

    [Serializable]
    public struct Scene : IEquatable<Scene>
    {
        internal readonly SceneData m_data;
        internal Scene(SceneData data) { m_data = data; }
        public string name => m_data?.name;
        public string path => m_data?.path;
        public int buildIndex => m_data?.buildIndex ?? -1;
        public bool isLoaded => m_data?.isLoaded ?? false;
        public bool IsValid() => m_data != null;
        public int handle => m_data?.handle ?? 0;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects()
        {
            var data = m_data;
            return data == null ? new GameObject[0] : GameObject.s_all.Where(g => !Object.IsNull(g) && !g.m_isAsset && g.transform.parent == null && g.m_scene == data).ToArray();
        }
        public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(GetRootGameObjects()); }
        public static bool operator ==(Scene a, Scene b) => a.m_data == b.m_data;
        public static bool operator !=(Scene a, Scene b) => a.m_data != b.m_data;
        public bool Equals(Scene o) => m_data == o.m_data;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Host hook: builds the root objects of the scene being loaded (its argument is the scene's name).
        /// GameObjects created while it runs belong to that scene. Called at the frame after LoadScene/LoadSceneAsync.
        /// </summary>
        public static Action<string> SceneBuilder;
        /// <summary>Scene names by build index (LoadScene(int), buildIndex); the host may fill it.</summary>
        public static readonly List<string> BuildScenes = new List<string>();

        static readonly List<SceneData> s_loaded = new List<SceneData>();
        static SceneData s_active;
        static SceneData s_building;
        internal static readonly SceneData DontDestroyScene = new SceneData { name = "DontDestroyOnLoad", isLoaded = true };

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static SceneData ActiveSceneData
        {
            get
            {
                if (s_building != null) return s_building;
                if (s_active == null) { s_active = new SceneData { name = "", isLoaded = true }; s_loaded.Add(s_active); }
                return s_active;
            }
        }

        public static int sceneCount => s_loaded.Count;
        public static int sceneCountInBuildSettings => BuildScenes.Count;
        public static Scene GetActiveScene() => new Scene(ActiveSceneDataNoBuild);
        static SceneData ActiveSceneDataNoBuild { get { var b = s_building; s_building = null; var a = ActiveSceneData; s_building = b; return a; } }
        public static Scene GetSceneAt(int index) => new Scene(s_loaded[index]);
        /// <summary>
        /// Matches the name only, where Unity also accepts a scene's path.
        /// </summary>
        public static Scene GetSceneByName(string name) => new Scene(s_loaded.FirstOrDefault(s => s.name == name));
        public static Scene GetSceneByBuildIndex(int buildIndex) => new Scene(s_loaded.FirstOrDefault(s => s.buildIndex == buildIndex));
        public static bool SetActiveScene(Scene scene)
        {
            if (scene.m_data == null || !scene.m_data.isLoaded) return false;
            var old = ActiveSceneDataNoBuild;
            if (old == scene.m_data) return true;
            s_active = scene.m_data;
            Raise(() => activeSceneChanged?.Invoke(new Scene(old), scene));
            return true;
        }
        /// <summary>
        /// A non-root object is silently left where it is, where Unity reports an error.
        /// </summary>
        public static void MoveGameObjectToScene(GameObject go, Scene scene) { if (go.transform.parent == null) go.m_scene = scene.m_data; }

        /// <summary>Starts the first scene at once (no frame wait): the host calls it at start.</summary>
        public static void StartFirstScene(string sceneName) => Build(sceneName, LoadSceneMode.Single, null);

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            PlayerLoop.s_nextFrame.Add(() => Build(sceneName, mode, op));
        }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // an async load reads the scene for a frame and activates it on the frame after
            var op = new AsyncOperation();
            PlayerLoop.s_nextFrame.Add(() => PlayerLoop.s_nextFrame.Add(() => Build(sceneName, mode, op)));
            return op;
        }

        /// <summary>
        /// An index outside BuildScenes still gives a name, such as "Scene7" for index 7, so a load
        /// goes ahead, unlike Unity, which refuses a scene missing from the build settings.
        /// </summary>
        static string NameOf(int index) => index >= 0 && index < BuildScenes.Count ? BuildScenes[index] : "Scene" + index;

        static void Build(string sceneName, LoadSceneMode mode, AsyncOperation op)
        {
            var old = ActiveSceneDataNoBuild;
            if (mode == LoadSceneMode.Single)
                foreach (var s in s_loaded.ToArray()) Unload(s, false);
            // Any name loads here, and its path is always built under Assets/Scenes. Unity rejects
            // scenes not in the build settings and takes the real asset path.
            var data = new SceneData { name = sceneName, path = "Assets/Scenes/" + sceneName + ".unity", buildIndex = BuildScenes.IndexOf(sceneName) };
            s_loaded.Add(data);
            s_building = data;
            try { SceneBuilder?.Invoke(sceneName); }
            catch (Exception e) { Debug.LogException(e); }
            finally { s_building = null; }
            data.isLoaded = true;
            PlayerLoop.s_levelLoadTime = Time.time;
            if (mode == LoadSceneMode.Single || s_active == null || !s_loaded.Contains(s_active)) s_active = data;
            op?.Complete();
            Raise(() => sceneLoaded?.Invoke(new Scene(data), mode));
            if (s_active != old) Raise(() => activeSceneChanged?.Invoke(new Scene(old), new Scene(s_active)));
        }

        static void Unload(SceneData s, bool raiseActiveChange)
        {
            var roots = new Scene(s).GetRootGameObjects();
            foreach (var g in roots) g.DestroyNow();
            s.isLoaded = false;
            s_loaded.Remove(s);
            if (s_active == s)
            {
                var old = s;
                s_active = s_loaded.LastOrDefault();
                if (raiseActiveChange && s_active != null) Raise(() => activeSceneChanged?.Invoke(new Scene(old), new Scene(s_active)));
            }
            Raise(() => sceneUnloaded?.Invoke(new Scene(s)));
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene) => UnloadSceneAsync(scene, UnloadSceneOptions.None);
        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(Scene scene, UnloadSceneOptions options)
        {
            var op = new AsyncOperation();
            // The last loaded scene may be unloaded here and options are ignored, whereas Unity
            // refuses to unload the last loaded scene.
            if (scene.m_data == null || !s_loaded.Contains(scene.m_data)) { Debug.LogError("Scene to unload is invalid"); return null; }
            PlayerLoop.s_nextFrame.Add(() => { Unload(scene.m_data, true); op.Complete(); });
            return op;
        }

        static void Raise(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }
    }
}
