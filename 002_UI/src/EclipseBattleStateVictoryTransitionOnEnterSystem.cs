/*
 * Enters the Victory state for an eclipse battle. Once a transition targeting Victory has no delay
 * left, it flags the single battle-manager entity as in Victory, stashes unit data for the next
 * battle, then stops all spawners. The eclipse exit system clears the flag when the state leaves
 * Victory.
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

public class EclipseBattleStateVictoryTransitionOnEnterSystem
    : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    /// <summary>
    /// Live group of entities with the BattleUnit component in this battle's context; Entitas keeps
    /// its membership current.
    /// </summary>
    protected IGroup<BattleEntity> _units;

    public EclipseBattleStateVictoryTransitionOnEnterSystem(
        BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        // Resolved once from the manager's battle name, so that name must be set before this
        // system is built.
        _battleContext = Contexts
            .Battle((BattleName)_battleManagerContext.battleName.Value);
        _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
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
        return entity.hasBtlMgrStateTransition &&
            entity.btlMgrStateTransition.TransitTo == BattleState.Victory &&
            entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var btlMgrStateVictoryE = entities.SingleEntity();
        btlMgrStateVictoryE.isBtlMgrStateVictory = true;

        _battleContext.LogicService.StashUnitDataForNextBattle();

        _battleContext.LogicService.DeactivateAllSpawners();
    }
}
