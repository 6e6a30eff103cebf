/*
 * Handles entry into VICTORY for nightmare battles once the transition's delay has reached zero or
 * less. It raises the manager's victory flag, stashes unit data for the next battle and
 * deactivates every spawner. Because the collector fires on every add or replace of the
 * transition, Filter keeps only transitions whose target is VICTORY. The nightmare exit system
 * lowers the flag when the state is left.
 */
using System.Collections.Generic;
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;

/// <summary>
/// 戰鬥狀態轉換-勝利, 進入此狀態要做的事
/// </summary>
public class NightmareBattleStateVictoryTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    protected IGroup<BattleEntity> _units;

    public NightmareBattleStateVictoryTransitionOnEnterSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
        _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        // A positive TransitDelay blocks the entry work until the component is replaced with a
        // spent delay.
        return entity.hasBtlMgrStateTransition
            && entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.VICTORY
            && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        entities.SingleEntity().isBtlMgrStateVictory = true;

        _battleContext.LogicService.StashUnitDataForNextBattle();
        _battleContext.LogicService.DeactivateAllSpawners();
    }

}
