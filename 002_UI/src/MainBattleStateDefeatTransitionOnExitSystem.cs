using System.Collections.Generic;
using Entitas;
using FF.Res;
using FENVOLIA.Backend;

/// <summary>
/// Runs once the battle manager leaves the Defeat state and any transition delay has elapsed, and
/// reports the loss to the server.
/// </summary>
public class MainBattleStateDefeatTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleContext _battleContext;
    readonly BattleManagerContext _battleManagerContext;

    public MainBattleStateDefeatTransitionOnExitSystem(BattleManagerContext battleManagerContext) :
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
        // The flag is cleared because the state is being left.
        entities.SingleEntity().isBtlMgrStateDefeat = false;
        string apiCmd = "field/finishBattle";
        var param = new FF.Param.FieldFinishBattle
        {
            zoneToTry = Contexts.World.worldMainDungeonZone.Zone,
            win = false,
            skipped = false,
        };
        Contexts.Start.Server.CallSeqNoAPI(apiCmd, param,
            (l3FuncRes) =>
            {
                // On a failed response nothing is applied and BattleFinish is not called, so the
                // battle stays open.
                if (l3FuncRes.IsOK())
                {
                    FieldFinishBattle res = FuncHelper.FuncResFromL3Res<FieldFinishBattle>(l3FuncRes);

                    // This PostCB is returning a FIELD_FINISH_BATTLE response but if is a defeat result.
                    // We make it return the victory false regardless of what the server is returning to avoid unexpected issues.
                    res.victory = false;

                    // Server changes are applied before the zone is replaced and before
                    // BattleFinish, so listeners see updated world data.
                    Contexts.World.ApplyChanges(res);
                    Contexts.World.ReplaceWorldMainDungeonZone(res.nextZone);

                    // Battle Finish
                    _battleManagerContext.BattleFinish(apiCmd, res);
                    // The proxy response entity is created after BattleFinish, so anything
                    // reacting to it sees a finished battle.
                    Contexts.World.CreateEntity().AddWorldProxyServerResp(apiCmd, res);
                }
            });
    }
}
