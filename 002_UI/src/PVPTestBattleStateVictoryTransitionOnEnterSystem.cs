/*
 * Handles entry into VICTORY for the PVP test battle once the transition's delay is zero or less.
 * It sets the victory flag and deactivates all spawners; unlike the main and nightmare variants,
 * it stashes no unit data. Filter narrows the collector, which fires on any change of the
 * transition, down to entries into VICTORY. The PVP test exit system clears the flag.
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
public class PVPTestBattleStateVictoryTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    protected IGroup<BattleEntity> _units;

    public PVPTestBattleStateVictoryTransitionOnEnterSystem(BattleManagerContext battleManagerContext)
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
        return entity.hasBtlMgrStateTransition
            && entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.VICTORY
            && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        entities.SingleEntity().isBtlMgrStateVictory = true;

        _battleContext.LogicService.DeactivateAllSpawners();
    }

}
