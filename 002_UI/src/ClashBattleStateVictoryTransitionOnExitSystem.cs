using System.Collections.Generic;
using FF.Res;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Utility.Format;
using GameData;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using sys = System;

public partial class ClashBattleStateVictoryTransitionOnExitSystem
    : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    public ClashBattleStateVictoryTransitionOnExitSystem(
        BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts
            .Battle((BattleName)battleManagerContext.battleName.Value);
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(
        IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(
            BattleManagerMatcher.BtlMgrStateTransition
        );
    }

    /// <summary>
    /// Fires on leaving Victory once the delay is zero or below, whatever the target state is.
    /// </summary>
    protected override bool Filter(BattleManagerEntity entity)
    {
        return
            entity.hasBtlMgrStateTransition &&
            (entity.btlMgrStateTransition.TransitFrom == BattleState.Victory) &&
            (entity.btlMgrStateTransition.TransitDelay <= 0.0f);
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var e = entities.SingleEntity();
        // The flag is cleared as the state is left (else the Victory state system adds its transition, and the finish, again).
        e.isBtlMgrStateVictory = false;
        
        if (e.btlMgrStateTransition.TransitTo == BattleState.Reset)
        {
            // The finish command the clash battle UI waits for.
            var apiCmd = "tdAssaultClash/finishClash";
            // Back to first evo
            _battleContext.LogicService.BackToFirstPartOnLoad();
            // The callback always clears units and finishes the battle. Results are applied only
            // on OK.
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
        else  // A won wave that is not the last (-> None) goes on: the field is cleared and the next wave readied as the Ready system reads it.
        {
            _battleContext.EntityManageService.ResetBattle();
            e.ReplaceBtlMgrStateTransition(BattleState.BATTLE_ROUND_CLEAN_UP, BattleState.Ready, 0);
        }
    }
}
