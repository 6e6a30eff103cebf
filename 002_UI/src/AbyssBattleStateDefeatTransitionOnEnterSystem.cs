/*
 * Sets the defeat flag on the battle manager entity when a queued transition into Defeat comes
 * due. The collector picks up manager entities as their state-transition component is added,
 * Filter lets through only those bound for Defeat, and Execute raises the flag that the abyss exit
 * system clears again.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameEnums;
using FENVOLIA.Backend;
using GameData.JsonObject;

public class AbyssBattleStateDefeatTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    public AbyssBattleStateDefeatTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        // The delay must be zero or below, so a transition still waiting out its delay is skipped
        // here.
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitTo == BattleState.Defeat &&
                entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var e = entities.SingleEntity();
        e.isBtlMgrStateDefeat = true;
    }
}
