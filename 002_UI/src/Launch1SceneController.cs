/*
 * Waits until the start launch state reaches ChangeLaunchScene2 or later and no scene load is
 * running, then asks SceneHelper to change from this scene to NextSceneName.
 */
using UnityEngine;
using Entitas;
using FENVOLIA.Unity;
using FENVOLIA.Backend;

using FFScene;
using UnityEngine.SceneManagement;

public class Launch1SceneController : MonoBehaviour
{
    public string NextSceneName;
    private bool _sceneFinished;

    // Update is called once per frame
    void Update()
    {
        if (Contexts.sharedInstance.start.startLaunchStateEntity.startLaunchState.Value >= Start.LaunchState.ChangeLaunchScene2
            && SceneHelper.Instance.SceneLoading == false
            && _sceneFinished == false)
        {
            SceneHelper.Instance.StartSceneChange(gameObject.scene, NextSceneName);
            // Stops repeat requests while the state stays past the threshold.
            _sceneFinished = true;
        }
    }
}
