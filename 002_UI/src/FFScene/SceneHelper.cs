/*
 * Keeps one persistent component that changes scenes. Awake throws if an instance already exists,
 * then marks the object to survive scene loads. StartSceneChange runs a coroutine that loads the
 * named scene additively, records its name, and only then unloads the old scene. A flag covers the
 * whole load-then-unload sequence, so a change that overlaps another throws.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace FFScene
{
    [DisallowMultipleComponent]
    public class SceneHelper : MonoBehaviour
    {
        public static SceneHelper Instance { get; private set; }

        private bool _sceneLoading;
        public bool SceneLoading => _sceneLoading;
        public string LastLoadedSceneName { get; private set; }


        protected void Awake()
        {
            if (Instance)
                throw new System.Exception("SceneHelper should be singleton");
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }

        public void StartSceneChange(Scene oldScene, string newSceneName)
        {
            Debug.Log($"SceneChange: SceneHelper - StartSceneChange {oldScene.name} -> {newSceneName}");

            StartCoroutine(LoadNextSceneAsync(oldScene, newSceneName, LoadSceneMode.Additive));
        }

        private IEnumerator LoadNextSceneAsync(Scene oldScene, string newSceneName, LoadSceneMode mode)
        {
            // Set at 190 and cleared only after the unload, so a second change started before the
            // first has finished fails here.
            if (_sceneLoading)
                throw new FFException("already loading scene.");

            _sceneLoading = true;
            Debug.Log($"SceneChange: SceneHelper - calling LoadSceneAsync {newSceneName} / {mode}");
            // The load always uses Additive whatever mode is passed, so the old and new scenes
            // coexist until the unload below.
            yield return SceneManager.LoadSceneAsync(newSceneName, LoadSceneMode.Additive);
            Debug.Log($"SceneChange: SceneHelper - new scene loaded {newSceneName}");
            LastLoadedSceneName = newSceneName;

            Debug.Log($"SceneChange: SceneHelper - calling UnloadSceneAsync {oldScene.name}");
            yield return SceneManager.UnloadSceneAsync(oldScene);
            Debug.Log($"SceneChange: SceneHelper - old scene unloaded {oldScene.name}");
            _sceneLoading = false;
        }
    }
}
