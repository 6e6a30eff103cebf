/*
 * Sends the arena finish request when the battle leaves Defeat for Reset. Only a transition to
 * Reset does work here, and other targets leave the entity and the battle as they are. The reply
 * is acted on only when it succeeded: it is parsed, its changes are applied to the world, and the
 * result goes to the manager context's BattleFinish.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameEnums;
using FENVOLIA.Backend;
using GameData.JsonObject;

public class ArenaBattleStateDefeatTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;
    public ArenaBattleStateDefeatTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        // The battle context is resolved once, from the manager's battle name at construction.
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitFrom == BattleState.Defeat &&
                entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var e = entities.SingleEntity();
        
        if (e.btlMgrStateTransition.TransitTo == BattleState.Reset)
        {
            var apiCmd = $"arena/finishBattle";
            // A failed reply ends this callback with nothing applied and BattleFinish not called.
            FuncHelper.ReqMsgClrc(apiCmd, (l3FuncRes) => {
                if (l3FuncRes.IsOK())
                {
                    var l3FuncResMaster = FuncHelper.FuncResFromL3Res<ArenaBattleFinish>(l3FuncRes);
                    Contexts.World.ApplyChanges(l3FuncResMaster);
                    _battleManagerContext.BattleFinish(apiCmd, l3FuncResMaster);
                }
            });
        }
    }
}
