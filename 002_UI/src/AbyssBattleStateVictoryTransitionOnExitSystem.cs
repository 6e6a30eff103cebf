using System.Collections.Generic;
using FF;
using FF.Res;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF.Utility.Format;
using GameData;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using sys = System;

public partial class AbyssBattleStateVictoryTransitionOnExitSystem
    : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    public AbyssBattleStateVictoryTransitionOnExitSystem(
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
    /// Fires on leaving Victory once the delay has run out, whatever the target state is.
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
            // The finish command AbyssBattleUI waits for (its answer's victory tells the defeat).
            var apiCmd = "infidgn/finishBattleV2";
            // Looks the room up again by its ID. If no room matches, reading roomID from the
            // result may fail.
            var roomID = Contexts.Meta.InfinteDungeon.GetRoomAbyssBy(( d ) => d.roomID == _battleManagerContext.btlMgrRoomInfo.RoomID) .roomID;

            // Back to first evo
            _battleContext.LogicService.BackToFirstPartOnLoad();
            
            // Cleanup and BattleFinish run even when the response is not OK. Only ApplyChanges is
            // skipped on failure.
            FuncHelper.FinishAndStartInfiDgnRoom(apiCmd, roomID, ( l3FuncRes ) =>
            {
                var l3FuncResMaster = FuncHelper.FuncResFromL3Res<InfiDgnFinishBattle>(l3FuncRes);
                if (l3FuncRes.IsOK())
                {
                    Contexts.World.ApplyChanges(l3FuncResMaster);
                }
                _battleContext.LogicService.GetUnitStatisticsAndRemoveEntity();
                // The room level is written onto the response before BattleFinish and the proxy
                // entity read it.
                l3FuncResMaster.roomLevel = (int) _battleManagerContext.btlMgrRoomInfo.RoomLevel;
                _battleManagerContext.BattleFinish(apiCmd, l3FuncResMaster);
                // Passes the same response to the world through a new entity carrying the proxy
                // response.
                var worldEntity = Contexts.World.CreateEntity();
                worldEntity.AddWorldProxyServerResp(apiCmd, l3FuncResMaster);
            });
        }
        else  // A won wave that is not the last (-> None) goes on: the field is cleared and the next wave readied as the Ready system reads it.
        {
            _battleContext.EntityManageService.ResetBattle();
            e.ReplaceBtlMgrStateTransition(BattleState.BATTLE_ROUND_CLEAN_UP, BattleState.Ready, 0);
        }
    }
}
