/*
 * Registers itself as the battle root in GameInst and the Unity view service. On each new battle
 * name it switches between an idle camera and a battle-field camera, and makes that camera's
 * component the active BattleFieldCameraBase. Setup also prepares the mask director and ends
 * leftover effect views so their owners can take them back. RestartIdleBattle resumes a paused
 * clock and posts a restart into the idle battle context.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FF;
using Views;
using Views.Effect;

public class BattleRoot : MonoBehaviour
{
    public Camera battleFieldCamera;
    public Camera idleBattleCamera;
    public Transform battleFieldTransform;

    public MainBattleMaskDirector battleMaskDirector;

    private string _currentBattleName;
    private BattleFieldCameraBase _battleFieldCameraBase;
    private bool _isCurrentUsingIdleBattleCam;
    private bool _isIdleBattleAssetUnloaded = true;

    // Use this for initialization
    void Awake ()
    {
        GameInst.AbyssFloorViewStack = new Stack<UI.Abyss.AbyssFloorView>();
        GameInst.BattleRoot = this;
    }
    void Start()
    {
        var view = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitdetailinfo", "UnitViewWorld").CreateInst(transform);

        var UnityViewService = Contexts.Meta.ViewService as Meta.UnityViewService;
        UnityViewService.BattleRoot = this;
    }
    void OnDestroy()
    {
        GameInst.BattleRoot = null;
    }

    public Camera GetIdleBattleCamera()
    {
        return idleBattleCamera;
    }
    public Camera GetEntryBattleCamera()
    {
        return battleFieldCamera;
    }
    public Transform GetBattleFieldTransform()
    {
        return battleFieldTransform;
    }
    public BattleField GetBattleField()
    {
        return battleFieldTransform.GetComponent<BattleField>();
    }
    public BattleFieldCameraBase GetActiveBattleFieldCameraBase()
    {
        return _battleFieldCameraBase;
    }
    public string GetActiveBattleName()
    {
        return _currentBattleName;
    }
    public bool IsCurrentUsingIdleBattleCam
    {
        get { return _isCurrentUsingIdleBattleCam; }
    }
    public bool IsIdleBattleAssetUnloaded
    {
        get { return _isIdleBattleAssetUnloaded; }
        set { _isIdleBattleAssetUnloaded = value; }
    }

    /// <summary>
    /// _currentBattleName starts null, so the first call with any non-null name runs the full
    /// setup, while repeating the current name does nothing.
    /// </summary>
    public void SetupBattle(string battleName)
    {
        // same background don't change
        if (battleName == _currentBattleName)
        {
            return;
        }

        // Both of these names use the idle camera; any other name uses the zoom camera, with focus
        // turned off. Only one camera stays active.
        if (battleName == "TestBattle" || battleName == "IdleBattle")
        {
            var cameraIdle = idleBattleCamera.gameObject.GetComponent<BattleFieldCameraIdle>();
            cameraIdle.SetupBattle(battleName);
            _battleFieldCameraBase = cameraIdle;
            idleBattleCamera.gameObject.SetActive(true);
            battleFieldCamera.gameObject.SetActive(false);
        }
        else
        {
            var cameraZoom = battleFieldCamera.gameObject.GetComponent<BattleFieldCameraZoom>();
            cameraZoom.SetupBattle(battleName);
            _battleFieldCameraBase = cameraZoom;
            idleBattleCamera.gameObject.SetActive(false);
            battleFieldCamera.gameObject.SetActive(true);
            cameraZoom.enableFocus = false;
        }


        if (battleName == "IdleBattle")
        {
            Sound.BGMPlayer.Instance.PlayBattleBGM("IdleBattle");
        }


        battleMaskDirector.SetupBattle(battleName);


        // Caches that subscribed to this event, such as SimpleEffectViewCache, return leftover
        // effects to their pools before the new battle begins.
        var effectViews = battleFieldTransform.GetComponentsInChildren<SimpleEffectView>();
        foreach(var effectView in effectViews)
        {
            effectView.TriggerLifeTimeFinishedEvent();
        }

        _currentBattleName = battleName;
        // This is read from the camera state just set, so it is true only for TestBattle and
        // IdleBattle.
        _isCurrentUsingIdleBattleCam = idleBattleCamera.gameObject.activeSelf;
    }

    public void RestartIdleBattle()
    {
        // Only an exact zero rate is raised to 1; a slowed rate such as 0.5 is left alone.
        if (Contexts.Meta.TimeService.GetTimeRate() == 0.0f)
        {
            Contexts.Meta.TimeService.SetTimeRate(1.0f);
        }

        var idleBattleContext = Contexts.BattleManager("IdleBattle");
        var reason = new BtlMgr.Proxy.RestartReason(BtlMgr.Proxy.RestartReason.ReasonT.Time);
        // The restart is posted as a component on a new entity in the IdleBattle manager context,
        // with Time as the reason.
        idleBattleContext.CreateEntity().ReplaceBtlMgrProxyRestart(reason);
    }
}
