/*
 * Leaves the Defeat state of an incident battle once its outgoing transition comes due and clears
 * the defeat flag. A Reset target sends the incident finish request. Its reply is parsed, applied
 * to the world only if it succeeded, and then battle entities are removed after their statistics
 * are gathered and BattleFinish gets the result. Any other target removes entities and destroys
 * area effects without a server call.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameEnums;
using GameData.JsonObject;
using FENVOLIA.Backend;

public class IncidentBattleStateDefeatTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;
    public IncidentBattleStateDefeatTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
        // The flag is cleared as the state is left (else the Defeat state system adds its transition, and the finish, again).
        e.isBtlMgrStateDefeat = false;
        if (e.btlMgrStateTransition.TransitTo == BattleState.Reset)
        {
            var apiCmd = "tdIncident/finishBattle";
            // Entity removal and BattleFinish run even when the reply failed. Only ApplyChanges
            // waits on IsOK.
            FuncHelper.FinishAndWaitForTDIncidentStateReady(apiCmd, ( l3FuncRes ) => {
                var l3FuncResMaster = FuncHelper.FuncResFromL3Res<TDIncidentFinishBattle>(l3FuncRes);
                if (l3FuncRes.IsOK())
                {
                    Contexts.World.ApplyChanges(l3FuncResMaster);
                }
                _battleContext.LogicService.GetUnitStatisticsAndRemoveEntity();
                _battleManagerContext.BattleFinish(apiCmd, l3FuncResMaster);
            });
        }
        else  // Quit the game, won't be reset.
        {
            // With no request to wait for, statistics are gathered and entities removed at once,
            // then all area effects are destroyed.
            _battleContext.LogicService.GetUnitStatisticsAndRemoveEntity();
            _battleContext.LogicService.DestroyAllAreaEffect();
        }
    }
}
