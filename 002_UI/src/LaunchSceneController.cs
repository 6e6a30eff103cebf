/*
 * Checks the shared launch state each frame and, after configuration loading, asks the scene
 * helper to switch to NextSceneName.
 */
using UnityEngine;

public class LaunchSceneController : MonoBehaviour
{
    public string NextSceneName;
    private bool _sceneFinished;

    private void Update()
    {
        // Enum order counts here, so any state declared after LoadConfig triggers the switch.
        if (Contexts.sharedInstance.start.startLaunchStateEntity.startLaunchState.Value >
            Start.LaunchState.LoadConfig
            && !_sceneFinished)
        {
            FFScene.SceneHelper.Instance.StartSceneChange(gameObject.scene, NextSceneName);
            // Without this flag, every later frame would request the change again.
            _sceneFinished = true;
        }
    }
}
