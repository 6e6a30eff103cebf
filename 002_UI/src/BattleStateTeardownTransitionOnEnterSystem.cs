/*
 * When a transition into Teardown has used up its delay, sets the Teardown flag that the per-mode
 * teardown systems wait for and raises the idle-battle-teardown event flag.
 */
using Entitas;
using System.Collections.Generic;

public class BattleStateTeardownTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    public BattleStateTeardownTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Teardown &&
               entity.btlMgrStateTransition.TransitDelay <= 0.0f;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        entities.SingleEntity().isBtlMgrStateTeardown = true;

        // False then true removes and re-adds the event flag component. Listeners for its addition
        // then fire even if it was still set from an earlier teardown.
        _battleManagerContext.btlMgrStateEntity.isBtlMgrEventIdleBattleTeardowned = false;
        _battleManagerContext.btlMgrStateEntity.isBtlMgrEventIdleBattleTeardowned = true;
    }
}
