using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;

/// <summary>
/// 戰鬥狀態轉換-勝利, 離開此狀態要做的事
/// </summary>
public class MainBattleStateVictoryTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    public MainBattleStateVictoryTransitionOnExitSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
    }

    /// <summary>
    /// Fires whenever the state transition component is added or replaced; Filter below narrows it.
    /// </summary>
    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    /// <summary>
    /// Passes only transitions leaving VICTORY whose TransitDelay is zero or below, so a pending
    /// delayed exit does not fire early.
    /// </summary>
    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition
            && entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.VICTORY
            && entity.btlMgrStateTransition.TransitDelay <= 0;
    }
}
