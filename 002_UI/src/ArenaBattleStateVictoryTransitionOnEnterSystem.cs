/*
 * Enters the Victory state for an arena battle. When a transition targeting Victory has no delay
 * left, it flags the single battle-manager entity as in Victory and stops all spawners. Unlike the
 * other modes' Victory systems, it stashes no unit data for a next battle. The arena exit system
 * clears the flag again.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF.Utility.Format;
using GameData;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using sys = System;

public class ArenaBattleStateVictoryTransitionOnEnterSystem
    : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    public ArenaBattleStateVictoryTransitionOnEnterSystem(
        BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts
            .Battle((BattleName)_battleManagerContext.battleName.Value);
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(
        IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(
            BattleManagerMatcher.BtlMgrStateTransition
        );
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        // A positive TransitDelay keeps the transition waiting; this passes only once the delay is
        // zero or below.
        return entity.hasBtlMgrStateTransition &&
            entity.btlMgrStateTransition.TransitTo == BattleState.Victory &&
            entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var btlMgrStateVictoryE = entities.SingleEntity();
        btlMgrStateVictoryE.isBtlMgrStateVictory = true;

        _battleContext.LogicService.DeactivateAllSpawners();
    }
}
