/*
 * Per-mode systems that finish tearing down a battle once the state entity carries the Teardown
 * flag. Each variant announces that this battle's status is now off and marks both the manager and
 * battle contexts ready to deactivate. All variants except Idle also announce the IdleBattle
 * status as on. They differ in what they wait for: Main and Nightmare need the server's finished
 * response and a UI-complete flag, RoomType and Abyss need only the response, and Idle and Test
 * need neither. Response-gated variants remove the response afterwards, so Process runs once per
 * response; Idle and Test clear the Teardown flag instead.
 */
using Entitas;
using UnityEngine;
using Res = FF.Res;

public class BattleStateTeardownSystem : IExecuteSystem
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;

    public BattleStateTeardownSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
    }

    /// <summary>
    /// The base does nothing each frame; each mode subclass supplies its own gate and Process.
    /// </summary>
    public virtual void Execute()
    {
    }
}

public class MainBattleStateTeardownSystem : BattleStateTeardownSystem
{
    public MainBattleStateTeardownSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        // All three must hold before teardown runs: the Teardown state, a stored finished
        // response, and the UI reporting the battle completely finished.
        if (!e.isBtlMgrStateTeardown ||
            !_battleManagerContext.hasBtlMgrEntryBattleFinishedRes ||
            !_battleManagerContext.isBtlMgrEntryBattleCompletelyFinishedAtUI)
        {
            return;
        }

        Process(e);
    }

    private void Process(BattleManagerEntity e)
    {
        // The first event switches this battle's status off by its battleName; the second switches
        // IdleBattle on, on a separate world entity.
        Contexts.World.CreateEntity().ReplaceWorldBattleStatusChangedEvent(_battleManagerContext.battleName.Value, false);
        Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("IdleBattle", true);
        _battleManagerContext.isReadyToDeactivate = true;
        _battleContext.isReadyToDeactivate = true;

        // Removing the response and clearing the UI flag closes the gate, so Process does not
        // repeat on the next frame.
        _battleManagerContext.RemoveBtlMgrEntryBattleFinishedRes();
        _battleManagerContext.isBtlMgrEntryBattleCompletelyFinishedAtUI = false;
        // Drops the world's entry-battle status now that this battle is torn down.
        Contexts.World.RemoveWorldEntryBattleStatus();
    }
}

public class IdleBattleStateTeardownSystem : BattleStateTeardownSystem
{
    public IdleBattleStateTeardownSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        // Idle needs no server response, only the Teardown state.
        if (!e.isBtlMgrStateTeardown)
        {
            return;
        }

        Process(e);
    }

    private void Process(BattleManagerEntity e)
    {
        // Only this battle's status is turned off; no IdleBattle-on event is created here.
        Contexts.World.CreateEntity().ReplaceWorldBattleStatusChangedEvent(_battleManagerContext.battleName.Value, false);

        _battleManagerContext.isReadyToDeactivate = true;
        _battleContext.isReadyToDeactivate = true;
        // Clearing the Teardown flag is what stops this system from running again next frame.
        e.isBtlMgrStateTeardown = false;
    }
}

public class TestBattleStateTeardownSystem : BattleStateTeardownSystem
{
    public TestBattleStateTeardownSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        if (!e.isBtlMgrStateTeardown)
        {
            return;
        }

        Process(e);
    }

    private void Process(BattleManagerEntity e)
    {
        Contexts.World.CreateEntity().ReplaceWorldBattleStatusChangedEvent(_battleManagerContext.battleName.Value, false);
        Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("IdleBattle", true);

        // All user and enemy parties of type TestBattle are destroyed immediately, before the
        // contexts are marked for deactivation.
        Contexts.WorldInstService.ImmediateDestroyAllUserPartyWithType("TestBattle");
        Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType("TestBattle");

        _battleManagerContext.isReadyToDeactivate = true;
        _battleContext.isReadyToDeactivate = true;
        e.isBtlMgrStateTeardown = false;
    }
}

public class RoomTypeBattleStateTeardownSystem : BattleStateTeardownSystem
{
    public RoomTypeBattleStateTeardownSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        // Waits on the finished response but not on the UI completion flag.
        if (!e.isBtlMgrStateTeardown ||
            !_battleManagerContext.hasBtlMgrEntryBattleFinishedRes)
        {
            return;
        }

        Process(e);
    }

    private void Process(BattleManagerEntity e)
    {
        // The stored command and response are passed to the world as a proxy server response
        // entity, ahead of the status events.
        var cmd = _battleManagerContext.btlMgrEntryBattleFinishedRes.ApiCmd;
        var res = _battleManagerContext.btlMgrEntryBattleFinishedRes.Res;

        Contexts.World.CreateEntity().AddWorldProxyServerResp(cmd, res);
        Contexts.World.CreateEntity().ReplaceWorldBattleStatusChangedEvent(_battleManagerContext.battleName.Value, false);
        Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("IdleBattle", true);

        _battleManagerContext.isReadyToDeactivate = true;
        _battleContext.isReadyToDeactivate = true;

        // The UI completion flag is left unchanged here, unlike in the Main and Abyss variants.
        _battleManagerContext.RemoveBtlMgrEntryBattleFinishedRes();
        Contexts.World.RemoveWorldEntryBattleStatus();
    }
}

public class AbyssBattleStateTeardownSystem : BattleStateTeardownSystem
{
    public AbyssBattleStateTeardownSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        // Same gate as RoomType, without the UI completion flag.
        if (!e.isBtlMgrStateTeardown ||
            !_battleManagerContext.hasBtlMgrEntryBattleFinishedRes)
        {
            return;
        }

        Process(e);
    }

    private void Process(BattleManagerEntity e)
    {
        Contexts.World.CreateEntity().ReplaceWorldBattleStatusChangedEvent(_battleManagerContext.battleName.Value, false);
        Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("IdleBattle", true);

        _battleManagerContext.isReadyToDeactivate = true;
        _battleContext.isReadyToDeactivate = true;

        _battleManagerContext.RemoveBtlMgrEntryBattleFinishedRes();
        // Clears the UI flag even though this gate did not check it.
        _battleManagerContext.isBtlMgrEntryBattleCompletelyFinishedAtUI = false;
        Contexts.World.RemoveWorldEntryBattleStatus();
    }
}

public class NightmareBattleStateTeardownSystem : BattleStateTeardownSystem
{
    public NightmareBattleStateTeardownSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        // Same gate and teardown steps as the Main variant.
        if (!e.isBtlMgrStateTeardown ||
            !_battleManagerContext.hasBtlMgrEntryBattleFinishedRes ||
            !_battleManagerContext.isBtlMgrEntryBattleCompletelyFinishedAtUI)
        {
            return;
        }

        Process(e);
    }

    private void Process(BattleManagerEntity e)
    {
        Contexts.World.CreateEntity().ReplaceWorldBattleStatusChangedEvent(_battleManagerContext.battleName.Value, false);
        Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("IdleBattle", true);

        _battleManagerContext.isReadyToDeactivate = true;
        _battleContext.isReadyToDeactivate = true;

        _battleManagerContext.RemoveBtlMgrEntryBattleFinishedRes();
        _battleManagerContext.isBtlMgrEntryBattleCompletelyFinishedAtUI = false;
        Contexts.World.RemoveWorldEntryBattleStatus();
    }
}
