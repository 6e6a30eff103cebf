/*
 * Runs the title and loading scene by polling the shared Start launch state each frame and
 * reacting to it. Start hides the global UI root, listens for network error feedback and caches
 * the Animator on RootCanvas. Update arms the "next" step once launch and join states are both
 * waiting; GotoNext then saves the login server and sets the state to Loaded. When the state
 * reaches LaunchFinish it changes scene once. Popup and error callbacks clear _nextTriggered
 * before calling Restart, so a new attempt can pass the guards that Restart and GotoNext share.
 */
using Res = FF.Res;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using FF;
using DG.Tweening;
using UI;
using FENVOLIA.Unity;
using Controllers;

public partial class LoadingSceneController : MonoBehaviour, IStartAnyLaunchStateListener, IStartAnyLoginStateListener
{
    public GameObject RootCanvas = null;
    public Text ProgressText;
    public AudioController AudioController;
    static IngameDebugConsole.DebugLogManager _debugLogManager;
    /// <summary>
    /// Set once the next_ready animator flag, the notice and the bot step have been raised, so
    /// Update does not repeat them every frame.
    /// </summary>
    private bool _readyForNext = false;
    /// <summary>
    /// Shared by Restart and GotoNext so only one transition starts per attempt; the recovery paths
    /// below reset it before calling Restart.
    /// </summary>
    private bool _nextTriggered = false;
    /// <summary>
    /// Update runs every frame in LaunchFinish, so this flag keeps the scene change from starting
    /// more than once.
    /// </summary>
    private bool _sceneFinished = false;
    /// <summary>
    /// When true, PrecacheUIPrefabs sets BattleSceneReady and loads BattleScene instead of
    /// TestMainScene.
    /// </summary>
    private bool _skipTestMain = false;
    private bool _showConsole = false;

    private GameObject _btnRestart = null;
    private GameObject _btnGotoNext = null;
    private GameObject _btnRemoveConsole = null;
    private GameObject _btnLanguage = null;
    private Animator _sceneAnim;

    void Restart()
    {
        if (_nextTriggered)
            return;

        // Restart acts only while the launch state is StartingWaiting, which is why the popup
        // callbacks set that state before calling it.
        if (Contexts.Start.startLaunchStateEntity.startLaunchState.Value != global::Start.LaunchState.StartingWaiting)
            return;

        _nextTriggered = true;
        FFScene.SceneHelper.Instance.StartSceneChange(gameObject.scene, "Launch1Scene");
    }

    void GotoNext()
    {
        if (_nextTriggered)
            return;

        if (Contexts.Start.startLaunchStateEntity.startLaunchState.Value != global::Start.LaunchState.StartingWaiting)
            return;

        // Touch goes ahead only when the account join step is also waiting.
        if (Contexts.Start.startJoinState.Value != global::Start.JoinState.JoinWaiting)
            return;

        // If the current login server is not working, a toast is shown and _nextTriggered stays
        // false, so the player can touch again later.
        var isSuccess = Contexts.Start.startLoginServerInfo.loginServerInfo.GetCurServerInfo().is_working;
        if (isSuccess == false)
        {
            GlobalUI.Instance.OpenToastMessage("SYSTEM_MAINTENANCE_SERVER");
            return;
        }

        // Set before the sound and animation, so a second touch or bot step returns at the first
        // guard.
        _nextTriggered = true;

        AudioController.PlaySFX("UI_TITLE_TOUCH", false);

        if (_sceneAnim != null)
            _sceneAnim.SetTrigger("close_scene");

        ProcessStates();
    }

    /// <summary>
    /// Saves the login server choice and moves the launch state back to Loaded. Update then waits
    /// for LaunchFinish to change scene.
    /// </summary>
    void ProcessStates()
    {
        CallLoginServerSaveAPI();

        ////StartState 처리
        Contexts.Start.ReplaceStartLaunchState(global::Start.LaunchState.Loaded);
    }

    IEnumerator Start()
    {
        // Start expects the Loaded state. If it differs, Debug.Assert(false) only reports the
        // failure and the method carries on.
        if (Contexts.Start.startLaunchStateEntity.startLaunchState.Value != global::Start.LaunchState.Loaded)
            Debug.Assert(false);

        GlobalUI.Instance.UIRoot.SetActive(false);
        // Paired with the RemoveListener in OnDestroy, so the shared server event keeps no handler
        // after this scene is gone.
        Contexts.Start.Server.OnL1ErrorUserFeedback.AddListener(OnNetErrorUserFeedback);

        if (null == _sceneAnim)
        {
            _sceneAnim = RootCanvas.GetComponent<Animator>();
        }

        // Reports to the shared state that the title image has loaded.
        Contexts.Start.ReplaceStartLaunchStateTitleImage(global::Start.LaunchStateTitleImage.Loaded);

        yield return null;
    }

    void OnDestroy()
    {
        Contexts.Start.Server.OnL1ErrorUserFeedback.RemoveListener(OnNetErrorUserFeedback);
    }

    void Update()
    {
        var launchState = Contexts.Start.startLaunchStateEntity.startLaunchState.Value;

        switch (launchState)
        {
            case global::Start.LaunchState.StartingWaiting:
                // The join state is checked with hasStartJoinState first because that component
                // may not exist yet.
                if (Contexts.Start.hasStartJoinState && Contexts.Start.startJoinState.Value == global::Start.JoinState.NotRequireAccInfo)
                {
                    //닉네임 변경, 가입 이탈 
                    Restart();
                }
                // Runs every frame in StartingWaiting; its _readyForNext guard makes the work
                // happen once.
                TrySetReadyForNext();
                break;

            case global::Start.LaunchState.LaunchFinish:
                // Only a scene that started its own transition through GotoNext changes scene
                // here.
                if (_nextTriggered && !_sceneFinished)
                {
                    _sceneFinished = true;
                    StartCoroutine(PrecacheUIPrefabs());
                }
                break;
        }
    }

    IEnumerator PrecacheUIPrefabs()
    {
        // Picks the target scene from _skipTestMain. The BattleSceneReady state is set before the
        // scene change starts.
        var sceneName = _skipTestMain ? "BattleScene" : "TestMainScene";

        if (_skipTestMain)
            Contexts.Start.ReplaceStartLaunchState(global::Start.LaunchState.BattleSceneReady);

        FFScene.SceneHelper.Instance.StartSceneChange(this.gameObject.scene, sceneName);

        yield return null;
    }

    void TrySetReadyForNext()
    {
        if (_readyForNext)
            return;

        if (Contexts.Start.startLaunchStateEntity.startLaunchState.Value != global::Start.LaunchState.StartingWaiting)
            return;

        if (!Contexts.Start.hasStartJoinState || Contexts.Start.startJoinState.Value != global::Start.JoinState.JoinWaiting)
        {
            return;
        }

        // Without the Animator cached in Start there is nothing to flag, so arming waits for a
        // later frame.
        if (_sceneAnim == null)
            return;

        _readyForNext = true;

        _sceneAnim.SetBool("next_ready", true);
        JalsaViaSDKBase.Instance.ShowNotice();

        // Registers a bot step named LoadingSceneReady. Its callback calls GotoNext when the run
        // ID is TouchNext, so automation passes the same checks as a real touch.
        FF.GameInst.BotManager.Step("LoadingSceneReady", null, (runID, data) => {
            if (runID == "TouchNext")
                GotoNext();
        });
    }

    public void OnStartAnyLaunchState(StartEntity entity, Start.LaunchState Value)
    {
        // When the launch state enters StartingWaiting, the restart and next buttons, if present,
        // become clickable again.
        if (Value == global::Start.LaunchState.StartingWaiting)
        {
            if (_btnRestart)
                _btnRestart.GetComponent<Button>().interactable = true;

            if (_btnGotoNext)
            {
                _btnGotoNext.GetComponent<Button>().interactable = true;
                _btnGotoNext.GetComponentInChildren<Text>().text = "Next";
            }
        }
    }

    public void OnStartAnyLoginState(StartEntity entity, Start.LoginState value, FF.Res.LoginRes loginRes)
    {
        // Both popups end the same way: the launch state goes back to StartingWaiting and
        // _nextTriggered is cleared, which satisfies both of Restart's guards, and then
        // Launch1Scene is reloaded.
        if (value == global::Start.LoginState.UpgradeRequired)
        {
            string title = Contexts.Meta.TextService.Get("UPREQ_POPUP_TITLE");
            string content = Contexts.Meta.TextService.Get("UPREQ_POPUP_MSG");

            SystemPopup.Instance.Open(title, content, MsgPopup.ButtonFlag.OK,
                () => 
                {
                    Contexts.Start.ReplaceStartLaunchState(global::Start.LaunchState.StartingWaiting);
                    _nextTriggered = false;
                    Restart();
                }, false);
        }
        else if (value == global::Start.LoginState.InvalidAccount)
        {
            string title = Contexts.Meta.TextService.Get("SVRERR_POPUP_TITLE");
            string content = Contexts.Meta.TextService.Get("SVRERR_POPUP_MSG_FATAL");
            // The fixed suffix is added to the localized fatal message to mark this case.
            content += " (INVALID_ACCOUNT)";

            SystemPopup.Instance.Open(title, content, MsgPopup.ButtonFlag.OK,
            () => 
            {
                Contexts.Start.ReplaceStartLaunchState(global::Start.LaunchState.StartingWaiting);
                _nextTriggered = false;
                Restart();
            }, false);
        }
    }

    void OnNetErrorUserFeedback(string errType)
    {
        // UNDER_MAINTN during the server list check or while waiting goes to the account status
        // query; during StartSnapshot it cancels and restarts; in any other state the app quits.
        // UPDATED_REQ is ignored here.
        switch (errType)
        {
            case "UNDER_MAINTN":
                if (Contexts.Start.startLaunchState.Value == global::Start.LaunchState.CheckingServerList || Contexts.Start.startLaunchState.Value == global::Start.LaunchState.StartingWaiting)
                {
                    Contexts.Start.GoToQueryAccountStatusState();
                }
                else if (Contexts.Start.startLaunchState.Value == global::Start.LaunchState.StartSnapshot)
                {
                    Contexts.Start.CancelStarting();
                    _nextTriggered = false;
                    // Restart reloads Launch1Scene only if the launch state is StartingWaiting at
                    // this point.
                    Restart();
                }
                else
                {
                    AppHelper.Quit();
                }
                break;

            case "UPDATED_REQ":
                break;

            default:
                // Any other error can be recovered only during StartSnapshot; in every other state
                // the app quits.
                if (Contexts.Start.startLaunchState.Value == global::Start.LaunchState.StartSnapshot)
                {
                    Contexts.Start.CancelStarting();
                    _nextTriggered = false;
                    Restart();
                }
                else
                {
                    AppHelper.Quit();
                }
                break;
        }
    }
}
