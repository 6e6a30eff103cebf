using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;

/// <summary>
/// 戰鬥狀態轉換-勝利, 離開此狀態要做的事
/// </summary>
public class NightmareBattleStateVictoryTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    public NightmareBattleStateVictoryTransitionOnExitSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition
            && entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.VICTORY
            && entity.btlMgrStateTransition.TransitDelay <= 0;
    }
}
