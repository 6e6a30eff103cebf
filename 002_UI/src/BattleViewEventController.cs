/*
 * Switches which battle scene is visible and keeps the camera, touch input, idle-battle UI, sound
 * effects and game speed in step with it. While enabled, it receives IBattleViewEventHandler
 * events through the EventManager and forwards show and hide calls to the sound helper through two
 * delegates that are wired up in OnEnable. HideIdleBattle saves the current time rate in
 * _prevGameSpeed and pauses the game; ShowIdleBattle or ShowBattleView restores it.
 * _idleBattleHidden guards the show/hide pair against repeated calls and lets the battle-ready
 * callback pause again an idle battle that starts while it is hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BattleViewEventController : MonoBehaviour, IBattleViewEventHandler, IBtlMgrAnyStateReadyListener
{
    public BattleRoot BattleRoot;
    private GameObjectPoolController _gopc = null;
    private SfxResumeOrStopHelper s_kResumStopHelper;
    private System.Action<string, bool> m_funcShowBattleView;
    private System.Action<bool> m_funcShowHideIdleBattleView;
    /// <summary>
    /// Time rate saved when the idle battle was hidden. A value of 0 means nothing is saved, so the
    /// restore steps skip it.
    /// </summary>
    private float _prevGameSpeed = 0f;
    /// <summary>
    /// True while the idle battle is hidden, either by HideIdleBattle or by ShowBattleView showing
    /// some other battle.
    /// </summary>
    private bool _idleBattleHidden = false;

    void Awake()
    {
        // Cached in Awake because OnEnable uses both references, and Unity runs Awake before
        // OnEnable.
        _gopc = FF.GameInst.GOPC;
        s_kResumStopHelper = Controllers.AudioController.SfxResumeStopHelper;
    }

    private void OnEnable()
    {
        FF.GameInst.EventManager.StartListening<IBattleViewEventHandler>(this.gameObject);
        // These delegates are null outside the OnEnable/OnDisable span, so the interface methods
        // that invoke them need the component to be enabled.
        m_funcShowBattleView += s_kResumStopHelper.SetSfxResumeOrStopByGroup;
        m_funcShowHideIdleBattleView += s_kResumStopHelper.SetSfxReumeOrStopByBatinBattle;

        // Empties the object pools of every known battle each time the view is enabled.
        foreach (string battleName in GameConsts.BattleNameConst.BattleNames)
        {
            _gopc.ClearAllPools(battleName);
        }
        //先理一下，这是为了防止出现UI消失时，战斗场景已经启动这种情况
        var ctxIdleBattle = Contexts.BattleManager("IdleBattle");
        // Registers only if the IdleBattle context exists and has a UI listener entity; OnDisable
        // undoes this under the same check plus hasBtlMgrAnyStateReadyListener.
        if (ctxIdleBattle != null && ctxIdleBattle.isBtlMgrListenerUI)
        {
            ctxIdleBattle.btlMgrListenerUIEntity.AddBtlMgrAnyStateReadyListener(this);
        }
    }

    private void OnDisable()
    {
        FF.GameInst.EventManager.StopListening<IBattleViewEventHandler>(this.gameObject);
        m_funcShowBattleView -= s_kResumStopHelper.SetSfxResumeOrStopByGroup;
        m_funcShowHideIdleBattleView -= s_kResumStopHelper.SetSfxReumeOrStopByBatinBattle;
        var ctxIdleBattle = Contexts.BattleManager("IdleBattle");
        if (ctxIdleBattle != null && ctxIdleBattle.isBtlMgrListenerUI && ctxIdleBattle.btlMgrListenerUIEntity.hasBtlMgrAnyStateReadyListener)
        {
            ctxIdleBattle.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateReadyListener(this, true);
        }
    }

    private void ShowBattleView(string showBattleName)
    {
        // Enables only the camera for the requested battle; other cameras are not changed here.
        this.ShowBattleCamera(showBattleName, true);
        FF.GameInst.BattleRoot.SetupBattle(showBattleName);

        if (showBattleName == "IdleBattle")
        {
            // Touch is restored only when no modal menu is open, so an open menu keeps blocking
            // board input.
            if (!UIBattle.Instance.IsAnyMenuModalWindowOpened())
            {
                // 恢复战斗场景的触摸
                FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) => { handler.EnableTouch(); });
            }

            UIBattle.Instance.ShowIdleBattleUI();

            _idleBattleHidden = false;
        }
        else
        {
            // Any other battle disables board touch, hides the idle UI and marks the idle battle
            // as hidden.
            FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) => { handler.DisableTouch(); });
            UIBattle.Instance.HideIdleBattleUI();

            _idleBattleHidden = true;
        }

        // Restores a speed saved by HideIdleBattle whichever battle is being shown. For example, a
        // saved value of 2 sets the rate to 2, and the saved value is then cleared to 0.
        if (_prevGameSpeed > 0)
        {
            Contexts.Meta.TimeService.SetTimeRate(_prevGameSpeed);
            _prevGameSpeed = 0;
        }
    }

    public void ShowBattleCamera(string battleName, bool value)
    {
        // IdleBattle and TestBattle share the idle camera; every other name uses the entry camera.
        Camera battleCamera = battleName == "IdleBattle"
                              || battleName == "TestBattle"
                            ? BattleRoot.GetIdleBattleCamera()
                            : BattleRoot.GetEntryBattleCamera();
        if (battleCamera != null)
        {
            battleCamera.enabled = value;
        }

    }

    void IBattleViewEventHandler.ShowBattleView(string showBattleName, bool playBattleSfx)
    {
        // The sound state is switched first, then the view.
        this.m_funcShowBattleView(showBattleName, playBattleSfx);
        this.ShowBattleView(showBattleName);
    }

    void IBattleViewEventHandler.ShowIdleBattle()
    {
        // Returns early when the idle battle is already visible, so repeated calls don't restore
        // the speed twice.
        if (!_idleBattleHidden)
        {
            return;
        }

        _idleBattleHidden = false;
        this.m_funcShowHideIdleBattleView(true);

        this.ShowBattleCamera("IdleBattle", true);
        UIBattle.Instance.ShowIdleBattleUI();

        if (_prevGameSpeed > 0)
        {
            Contexts.Meta.TimeService.SetTimeRate(_prevGameSpeed);
            _prevGameSpeed = 0;
        }
    }


    void IBattleViewEventHandler.HideIdleBattle()
    {
        if (_idleBattleHidden)
        {
            return;
        }

        _idleBattleHidden = true;
        this.m_funcShowHideIdleBattleView(false);

        this.ShowBattleCamera("IdleBattle", false);
        UIBattle.Instance.HideIdleBattleUI();

        // Example: a rate of 1.5 is stored in _prevGameSpeed and the rate is set to 0;
        // ShowIdleBattle later sets 1.5 and clears the stored value. If the game is already paused
        // (rate 0), nothing is stored, so showing the battle again won't unpause it.
        float rate = Contexts.Meta.TimeService.GetTimeRate();
        if (rate > 0)
        {
            _prevGameSpeed = rate;
            Contexts.Meta.TimeService.SetTimeRate(0);
        }
    }

    public void OnBtlMgrAnyStateReady(BattleManagerEntity entity)
    {
        //IdleBattle会在UI隐藏时，瞬时start，这时是没必要保留战斗进度，因此，需要强制暂停游戏
        if (_idleBattleHidden && Contexts.Meta.TimeService.GetTimeRate() > 0)
        {
            Contexts.Meta.TimeService.SetTimeRate(0);
        }
    }
}
