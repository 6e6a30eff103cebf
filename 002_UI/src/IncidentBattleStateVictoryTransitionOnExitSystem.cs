using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using GameEnums;
using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;

/// <summary>
/// 戰鬥狀態轉換-勝利, 離開此狀態要做的事
/// </summary>
public class IncidentBattleStateVictoryTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    public IncidentBattleStateVictoryTransitionOnExitSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
    }

    /// <summary>
    /// Fires whenever the state transition component is added or replaced; Filter below decides
    /// which of those changes count.
    /// </summary>
    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    /// <summary>
    /// Passes only transitions leaving VICTORY whose TransitDelay has run down to zero or below, so
    /// a delayed transition waits until it is due.
    /// </summary>
    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition
            && entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.VICTORY
            && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var e = entities.SingleEntity();
        // The flag is cleared as the state is left (else the Victory state system adds its transition, and the finish, again).
        e.isBtlMgrStateVictory = false;
        if (e.btlMgrStateTransition.TransitTo == BattleState.Reset)
        {
            var apiCmd = "tdIncident/finishBattle";
            // The callback always clears units and finishes the battle. Results are applied only
            // on OK.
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
        else  // A won wave that is not the last (-> None) goes on: the field is cleared and the next wave readied as the Ready system reads it.
        {
            _battleContext.EntityManageService.ResetBattle();
            e.ReplaceBtlMgrStateTransition(_battleManagerContext.battleName.Value == GameConsts.BattleNameConst.IncidentGoldBattleName ? BattleState.BATTLE_ROUND_CLEAN_UP : BattleState.Cleared, BattleState.Ready, 0);
        }
    }
}
