/*
 * Leaves the Defeat state of a clash battle once its outgoing transition comes due and clears the
 * defeat flag. For a Reset target it rolls units back to their first part and sends the clash
 * finish request. In the reply it applies world changes only on success, then removes battle
 * entities after collecting statistics and passes the result to BattleFinish. Other targets make
 * no server call and remove entities and area effects directly.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameEnums;
using FENVOLIA.Backend;
using GameData.JsonObject;

public class ClashBattleStateDefeatTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;
    public ClashBattleStateDefeatTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        // The battle context is bound once, through the manager's battle name at construction.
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
        // The flag is cleared as the state is left (a retry fights again; its defeat sets it anew).
        e.isBtlMgrStateDefeat = false;
        
        if (e.btlMgrStateTransition.TransitTo == BattleState.Reset)
        {
            // The finish command the clash battle UI waits for.
            var apiCmd = "tdAssaultClash/finishClash";
            // Back to first evo
            _battleContext.LogicService.BackToFirstPartOnLoad();
            // Entity removal and BattleFinish run whether or not the reply succeeded. Only
            // ApplyChanges is gated by IsOK.
            FuncHelper.FinishAndWaitForTDACBasicStateReady(apiCmd, ( l3FuncRes ) => {
                var l3FuncResMaster = FuncHelper.FuncResFromL3Res<TDACFinishClash>(l3FuncRes);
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
            // No request is sent on this path: statistics are gathered and entities removed
            // immediately, then every area effect is destroyed.
            _battleContext.LogicService.GetUnitStatisticsAndRemoveEntity();
            _battleContext.LogicService.DestroyAllAreaEffect();
        }
    }
}
