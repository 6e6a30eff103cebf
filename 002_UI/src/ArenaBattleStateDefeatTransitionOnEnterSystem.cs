/*
 * Sets the defeat flag on the battle manager entity when a queued transition into Defeat comes
 * due. The collector picks up manager entities as their state-transition component is added,
 * Filter keeps only those bound for Defeat, and Execute raises the flag.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameEnums;
using FENVOLIA.Backend;
using GameData.JsonObject;

public class
    ArenaBattleStateDefeatTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    public ArenaBattleStateDefeatTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
        // A transition whose delay is still above zero is filtered out, and only one with its
        // delay spent gets through.
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitTo == BattleState.Defeat &&
                entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var e = entities.SingleEntity();
        e.isBtlMgrStateDefeat = true;
    }
}
