/*
 * Execute systems that act while the state entity carries the Restart flag: they clear any pause
 * and queue a Restart to Ready transition. A pending transition blocks another one from being
 * queued. The regular system uses a 1.5 delay and the test one uses none, so the test battle
 * returns to Ready without waiting.
 */
using Entitas;

public class BattleStateRestartSystemBase : IExecuteSystem
{
    protected readonly BattleManagerContext _battleManagerContext;

    protected BattleStateRestartSystemBase(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public virtual void Execute()
    {
    }

    protected virtual void Process(BattleManagerEntity e)
    {
        // When paused, this sets paused to false and then sets unpaused to the negation of that
        // new value, true. When not paused, neither flag changes.
        if (_battleManagerContext.isBtlMgrPaused)
        {
            _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
            _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;
        }
    }
}

public class BattleStateRestartSystem : BattleStateRestartSystemBase
{
    public BattleStateRestartSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        if (!e.isBtlMgrStateRestart)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        // The 1.5 is counted down in btlMgrDeltaTime units before the zero-delay reactive systems
        // fire.
        e.AddBtlMgrStateTransition(GameEnums.BattleState.Restart, GameEnums.BattleState.Ready, 1.5f);
    }
}

public class TestBattleStateRestartSystem : BattleStateRestartSystemBase
{
    public TestBattleStateRestartSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        if (!e.isBtlMgrStateRestart)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        e.AddBtlMgrStateTransition(GameEnums.BattleState.Restart, GameEnums.BattleState.Ready, 0.0f);
    }
}
