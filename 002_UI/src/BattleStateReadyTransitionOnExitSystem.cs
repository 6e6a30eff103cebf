/*
 * Clears the manager's Ready flag when a transition out of Ready has no delay left.
 */
using Entitas;
using System.Collections.Generic;

public class BattleStateReadyTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    public BattleStateReadyTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}


    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        // The collector picks up the state entity each time its transition is added or replaced,
        // including each countdown step. Filter keeps only the step where the delay has reached
        // zero.
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Ready &&
               entity.btlMgrStateTransition.TransitDelay <= 0.0f;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // SingleEntity expects exactly one collected entity, the manager's state entity.
        var btlMgrStateEntity = entities.SingleEntity();

        btlMgrStateEntity.isBtlMgrStateReady = false;
    }
}
