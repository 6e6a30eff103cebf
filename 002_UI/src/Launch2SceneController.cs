/*
 * Shows the launch UI, then moves on after a one-second delay once the launch state is past
 * ChangeLaunchScene2. A country code of "JP" routes to Launch3Scene. Any other code marks the
 * Launch3 step finished and keeps the configured NextSceneName. A network error retries the
 * pending server step during PendLaunch2Resource and quits otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Entitas;
using FENVOLIA.Unity;
using FENVOLIA.Backend;

using FFScene;

public class Launch2SceneController : MonoBehaviour
{
    public string       NextSceneName;
    public Transform    canvasTransform;
    private float       _transitTime = 1.0f;
    private bool        _sceneFinished;

    void Start()
    {
        Contexts.Meta.AssetService.LoadAssetPrefab("ui_new", "SceneUI/LaunchSceneUI").CreateInst(canvasTransform, false);
        // OnDestroy removes this listener again, so the event stops reaching this controller once
        // it is destroyed.
        Contexts.Start.Server.OnL1ErrorUserFeedback.AddListener(OnNetErrorUserFeedback);
    }

    void OnDestroy()
    {
        Contexts.Start.Server.OnL1ErrorUserFeedback.RemoveListener(OnNetErrorUserFeedback);
    }

    // Update is called once per frame
    void Update()
    {
        Start.LaunchState now = Contexts.sharedInstance.start.startLaunchStateEntity.startLaunchState.Value;

        // _transitTime first acts as a minimum display time, then as a short recheck interval.
        if (_transitTime > 0)
        {
            _transitTime -= Time.deltaTime;
            if (_transitTime <= 0)
            {
                if (now > global::Start.LaunchState.ChangeLaunchScene2)
                {
                    if (_sceneFinished == false)
                    {
                        if (Contexts.Start.startLocationQueryState.CountryCode == "JP")
                        {
                            NextSceneName = "Launch3Scene";
                        }
                        else
                        {
                            // Skipping Launch3 still sets its state to Finished, the same value
                            // Launch3SceneController sets when it completes.
                            Contexts.Start.ReplaceStartLaunch3SceneState(global::Start.Launch3SceneState.Finished);
                        }

                        SceneHelper.Instance.StartSceneChange(gameObject.scene, NextSceneName);

                        _sceneFinished = true;
                    }
                }
                else
                {
                    // If the state has not advanced yet, the timer is rearmed to check again after
                    // 0.01 s.
                    _transitTime = 0.01f; // ChangeScene2까지는 Sync로 흐름
                }
            }
        }
    }

    private void OnNetErrorUserFeedback(string errType)
    {
        var state = Contexts.Start.startLaunchState.Value;
        if (state == global::Start.LaunchState.PendLaunch2Resource)
        {
            Contexts.Start.RetryPendServer();
        }
        else
        {
            // 발생시점 Unknown(Catched Exception 혹은 Code 상 에러 등
            AppHelper.Quit();
        }
    }

}
