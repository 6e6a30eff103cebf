/*
 * Two reactive systems track the Nightmare battle's Defeat state through the battle manager's
 * state transition component. The enter system sets the Defeat flag once a transition into Defeat
 * has no delay left. The exit system clears the flag when Defeat is left and reports a lost,
 * unskipped finish to the server. On the response it updates local nightmare data, collects unit
 * statistics and finishes the battle.
 */
using System.Collections.Generic;
using Entitas;
using FF.Res;
using FENVOLIA.Backend;

public class NightmareBattleStateDefeatTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;
    public NightmareBattleStateDefeatTransitionOnEnterSystem(BattleManagerContext battleManagerContext) :
        base(battleManagerContext)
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
        // Fires only for a transition into Defeat whose delay has run out; with a positive delay
        // nothing happens until the component is replaced again.
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Defeat &&
               entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        BattleManagerEntity btlMgrEntity = entities.SingleEntity();

        // Only the flag is set on entry; the finish request is sent by the exit system when Defeat
        // is left.
        btlMgrEntity.isBtlMgrStateDefeat = true;
    }
}

public class NightmareBattleStateDefeatTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;
    public NightmareBattleStateDefeatTransitionOnExitSystem(BattleManagerContext battleManagerContext) :
        base(battleManagerContext)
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
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Defeat &&
               entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    /// <summary>
    /// This is handled so that results can be shown without being influenced by time scale.
    /// </summary>
    /// <param name="entities"></param>
    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // The flag is cleared as the state is left (else the Defeat state system adds its transition, and the finish, again).
        entities.SingleEntity().isBtlMgrStateDefeat = false;
        string apiCmd = "tdNightmare/finish";
        // The request always reports a loss that was not skipped, for the stage that the world
        // data gives as next.
        var param = new FF.Param.TDNightmareFinish
        {
            openID = _battleManagerContext.btlMgrEntryBattleOperaInfo.OpenID,
            stage = Contexts.World.GetNightmareNextStage(),
            skipped = false,
            victory = false,
        };

        Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, (l3FuncRes) =>
            {
                // The response is converted before the status check, so BattleFinish receives it
                // whether or not the call succeeded.
                var res = FuncHelper.FuncResFromL3Res<TDNightmareFinish>(l3FuncRes);
                if (l3FuncRes.IsOK())
                {
                    // Update local nightmare data.
                    Contexts.World.ApplyChanges(res);
                    Contexts.World.ReplaceWorldNightmareNightmare(res.nightmare);
                }

                // Unit statistics are gathered and their entity removed on both outcomes, before
                // the battle finishes.
                _battleContext.LogicService.GetUnitStatisticsAndRemoveEntity();

                // Battle End
                _battleManagerContext.BattleFinish(apiCmd, res);
            });
    }
}
