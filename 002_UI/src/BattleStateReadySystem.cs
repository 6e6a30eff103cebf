/*
 * Watches the battle manager's state entity while it is in the Ready state and, once unit
 * preloading reports finished, queues a single Ready to Fighting transition. Execute gates on the
 * Ready flag and hands the entity to Process. Process is virtual so each battle mode's subclass
 * can change this step; every subclass shown except Test only forwards the constructor. The queued
 * transition can carry a one-shot delay, which a separate delay system counts down before Fighting
 * is entered.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;

public class BattleStateReadySystem : IExecuteSystem
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;
    protected IGroup<BattleEntity> _units;

    /// <summary>
    /// Protected, so only a mode subclass can create this system.
    /// </summary>
    protected BattleStateReadySystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        // Looks up the battle context paired with this manager by its battleName, so each named
        // battle works on its own context.
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
        _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
    }

    public virtual void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        if (!e.isBtlMgrStateReady)
        {
            return;
        }

        Process(e);
    }

    protected virtual void Process(BattleManagerEntity e)
    {
        // A pending transition is left alone until it finishes. Calling Entitas Add on an entity
        // that already has the component would fail, so this guard has to come first.
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        // Wait until units are created and visible in the scene
        if (e.isBtlMgrPreloadUnitFinished)
        {
            // Clearing the flag makes the preload signal one-shot, so a later frame cannot queue a
            // second Fighting transition.
            e.isBtlMgrPreloadUnitFinished = false;

            // The delay component, if present, becomes the countdown. For example, a delay of 2.0
            // means Fighting is entered after 2.0 of accumulated btlMgrDeltaTime. With no delay
            // component the value is 0.0 and the transition completes at once.
            e.AddBtlMgrStateTransition(GameEnums.BattleState.Ready, GameEnums.BattleState.Fighting,
                                       e.hasBtlMgrReadyToCombatDelay ? e.btlMgrReadyToCombatDelay.Value : 0.0f);

            // The delay is consumed here so it does not carry over into a later Ready phase.
            if (e.hasBtlMgrReadyToCombatDelay)
            {
                e.RemoveBtlMgrReadyToCombatDelay();
            }
        }
    }
}

public class MainBattleStateReadySystem : BattleStateReadySystem
{
    public MainBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class IdleBattleStateReadySystem : BattleStateReadySystem
{
    public IdleBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class ArenaBattleStateReadySystem : BattleStateReadySystem
{
    public ArenaBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class EclipseBattleStateReadySystem : BattleStateReadySystem
{
    public EclipseBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class ClashBattleStateReadySystem : BattleStateReadySystem
{
    public ClashBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class AssaultBattleStateReadySystem : BattleStateReadySystem
{
    public AssaultBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class AbyssBattleStateReadySystem : BattleStateReadySystem
{
    public AbyssBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class IncidentBattleStateReadySystem : BattleStateReadySystem
{
    public IncidentBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class NightmareBattleStateReadySystem : BattleStateReadySystem
{
    public NightmareBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}
}

public class TestBattleStateReadySystem : BattleStateReadySystem
{
    public TestBattleStateReadySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    /// <summary>
    /// Same steps as the base Process, kept as a separate override in the test subclass.
    /// </summary>
    protected override void Process(BattleManagerEntity e)
    {
        if (e.hasBtlMgrStateTransition)
        {
            return;
        }

        // Wait until units are created and visible in the scene
        if (e.isBtlMgrPreloadUnitFinished)
        {
            e.isBtlMgrPreloadUnitFinished = false;

            e.AddBtlMgrStateTransition(GameEnums.BattleState.Ready, GameEnums.BattleState.Fighting,
                                       e.hasBtlMgrReadyToCombatDelay ? e.btlMgrReadyToCombatDelay.Value : 0.0f);

            if (e.hasBtlMgrReadyToCombatDelay)
            {
                e.RemoveBtlMgrReadyToCombatDelay();
            }
        }
    }
}
