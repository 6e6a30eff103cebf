/*
 * Sets the manager's Story flag once a transition into Story has no delay left; that flag is what
 * the story execute system checks before doing anything.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class BattleStateStoryTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;

    public BattleStateStoryTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        // Triggers on each add or replace of the transition; Filter then keeps only zero-delay
        // entries into Story.
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Story &&
               entity.btlMgrStateTransition.TransitDelay <= 0.0f;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        entities.SingleEntity().isBtlMgrStateStory = true;
    }
}
