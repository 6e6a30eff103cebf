/*
 * Clears the Story flag when a transition leaving Story reaches zero delay. The story system
 * queues that transition with 0.0, so no countdown happens first.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class BattleStateStoryTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    public BattleStateStoryTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        // Matches on TransitFrom, so any transition out of Story ends the Story flag whatever its
        // target.
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Story &&
               entity.btlMgrStateTransition.TransitDelay <= 0.0f;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        entities.SingleEntity().isBtlMgrStateStory = false;
    }
}
