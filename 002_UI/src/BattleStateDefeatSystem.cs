/*
 * Handles the Defeat state for each battle mode. Every frame, a mode system checks the shared
 * state entity and, once it carries the Defeat flag, runs Process. Process returns early while a
 * transition is pending; otherwise it unpauses the battle through the base class and then may
 * queue a transition from Result to Finalize with a delay of 3. Arena, Eclipse and PVPTest queue
 * it for any defeat, while Main, Incident, Clash, Assault, Abyss and Nightmare queue it only when
 * the recorded reason is OTHER_EVENT. Because the queued component is itself the early-return
 * guard, it is added at most once per pass through Defeat.
 */
using Entitas;

using ZalsaVo;

/// <summary>
/// Base for the mode systems: its Execute does nothing and its constructor is protected, so only
/// the subclasses below act.
/// </summary>
public class BattleStateDefeatSystem : IExecuteSystem
{
    protected readonly BattleManagerContext _battleManagerContext;

    protected BattleStateDefeatSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public virtual void Execute()
    {
    }

    /// <summary>
    /// Shared step run by every subclass: if the battle is paused, clears the pause and raises the
    /// Unpaused flag.
    /// </summary>
    protected virtual void Process(BattleManagerEntity e)
    {
        if (_battleManagerContext.isBtlMgrPaused)
        {
            // Order matters because the second line reads the value the first just wrote. Example:
            // paused true becomes false, then unpaused becomes !false, which is true.
            _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
            _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;
        }
    }
}

public class MainBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public MainBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        // Runs every frame but acts only while the state entity carries the Defeat flag.
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        // Unpausing happens even when the defeat reason does not lead on to Finalize.
        base.Process(e);

        // Only an OTHER_EVENT defeat is finalized on its own. Other reasons stay in Defeat until
        // something else adds a transition.
        if (e.hasBtlMgrTransitToDefeat && e.btlMgrTransitToDefeat.Reason == GameEnums.BattleDefeatType.OTHER_EVENT)
        {
            // Result is the Defeat state being left: after 3 seconds the mode's defeat exit system sees
            // the transition to Finalize (Teardown) and reports the loss.
            e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
        }
    }
}

/// <summary>
/// Same flow as the main battle: only an OTHER_EVENT defeat is sent on to Finalize.
/// </summary>
public class IncidentBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public IncidentBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        // With any other reason no transition is added, so Process runs again next frame and does
        // nothing more than the unpause check.
        if (e.hasBtlMgrTransitToDefeat && e.btlMgrTransitToDefeat.Reason == GameEnums.BattleDefeatType.OTHER_EVENT)
        {
            // The delay of 3 keeps the transition from acting at once, since the transition
            // systems in this program act only when TransitDelay is zero or less.
            e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
        }
    }
}

/// <summary>
/// Arena defeat handling, the only mode here that also stops at the Teardown flag.
/// </summary>
public class ArenaBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public ArenaBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    /// <summary>
    /// In this mode every defeat is finalized after 3 seconds, whatever the reason.
    /// </summary>
    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state (or left for the teardown, which waits for the finish's answer: the
        // Defeat flag stays on there for the defeat window's buttons, and another leave would report the loss again)
        if (e.hasBtlMgrStateTransition || e.isBtlMgrStateTeardown)
        {
            return;
        }

        // Reached for any defeat reason, unlike the OTHER_EVENT check in most other modes.
        base.Process(e);

        // PVP battles should not be defeated
        e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
    }
}

/// <summary>
/// Sends every defeat on to Finalize, like Arena but without the Teardown check.
/// </summary>
public class EclipseBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public EclipseBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        // PVP battles should not be defeated
        e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
    }
}

/// <summary>
/// Follows the main battle's rule: only an OTHER_EVENT defeat is finalized.
/// </summary>
public class ClashBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public ClashBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        if (e.hasBtlMgrTransitToDefeat && e.btlMgrTransitToDefeat.Reason == GameEnums.BattleDefeatType.OTHER_EVENT)
        {
            e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
        }
    }
}

/// <summary>
/// Follows the main battle's rule: only an OTHER_EVENT defeat is finalized.
/// </summary>
public class AssaultBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public AssaultBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        if (e.hasBtlMgrTransitToDefeat && e.btlMgrTransitToDefeat.Reason == GameEnums.BattleDefeatType.OTHER_EVENT)
        {
            e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
        }
    }
}

/// <summary>
/// Follows the main battle's rule: only an OTHER_EVENT defeat is finalized.
/// </summary>
public class AbyssBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public AbyssBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        if (e.hasBtlMgrTransitToDefeat && e.btlMgrTransitToDefeat.Reason == GameEnums.BattleDefeatType.OTHER_EVENT)
        {
            e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
        }
    }
}

/// <summary>
/// Follows the main battle's rule: only an OTHER_EVENT defeat is finalized.
/// </summary>
public class NightmareBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public NightmareBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        if (e.hasBtlMgrTransitToDefeat && e.btlMgrTransitToDefeat.Reason == GameEnums.BattleDefeatType.OTHER_EVENT)
        {
            e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
        }
    }
}

/// <summary>
/// Finalizes every defeat regardless of reason, as Eclipse does.
/// </summary>
public class PVPTestBattleStateDefeatSystem : BattleStateDefeatSystem
{
    public PVPTestBattleStateDefeatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateDefeat)
        {
            return;
        }

        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // NOTE: Already transiting to other state
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        base.Process(e);

        // PVP battles should not be defeated
        e.AddBtlMgrStateTransition(GameEnums.BattleState.Result, GameEnums.BattleState.Finalize, 3);
    }
}
