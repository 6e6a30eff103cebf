/*
 * Sets the Prepare flag on the state entity when a due transition enters Prepare, and clears it
 * when a due transition leaves Prepare. The Prepare execute systems run only while that flag is
 * on. Both systems react to the BtlMgrStateTransition component and skip transitions whose
 * TransitDelay is still above zero.
 */
using System.Collections.Generic;

using Entitas;

using ZalsaVo;

public class BattleStatePrepareTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;

    public BattleStatePrepareTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Prepare && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // SingleEntity expects exactly one entity in the batch.
        var e = entities.SingleEntity();
        e.isBtlMgrStatePrepare = true;
    }
}

public class BattleStatePrepareTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    public BattleStatePrepareTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Prepare && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // Clearing the flag stops the Prepare execute systems from calling Process on later
        // frames.
        var e = entities.SingleEntity();
        e.isBtlMgrStatePrepare = false;
    }
}
