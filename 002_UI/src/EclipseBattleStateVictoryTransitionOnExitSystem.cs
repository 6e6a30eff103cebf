/*
 * Runs when the battle manager leaves Victory in an eclipse battle with no delay left. It clears
 * the Victory flag and the DontDestroyOnReset mark on the user team's in-field and out-field unit
 * entities. It then resets the battle, whatever the target state is. Only after that does it
 * branch: Reset reports the current floor to the server, None schedules a round clean-up into
 * Ready, and any other target does nothing more.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Utility.Format;
using GameData;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using sys = System;

/// <summary>
/// On leaving Victory, clears the flag, resets the battle and, when heading to Reset (the last wave won), reports
/// the floor to the server.
/// </summary>
public class EclipseBattleStateVictoryTransitionOnExitSystem
    : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    public EclipseBattleStateVictoryTransitionOnExitSystem(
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

    protected override bool Filter(BattleManagerEntity entity)
    {
        return
            entity.hasBtlMgrStateTransition &&
            (entity.btlMgrStateTransition.TransitFrom == BattleState.Victory) &&
            (entity.btlMgrStateTransition.TransitDelay <= 0.0f);
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var btlMgrStateVictoryE = entities.SingleEntity();
        btlMgrStateVictoryE.isBtlMgrStateVictory = false;

        var inFieldUnitsE = _battleContext.LogicService
            .GetInFieldUnitsEntity(TeamType.User);
        var outFieldUnitsE = _battleContext.LogicService
            .GetOutFieldUnitsEntity(TeamType.User);
        // Both marks are cleared before ResetBattle below, which runs with whatever marks the
        // entities carry at that moment.
        inFieldUnitsE.isDontDestroyOnReset = false;
        outFieldUnitsE.isDontDestroyOnReset = false;
        _battleContext.EntityManageService.ResetBattle();

        if (btlMgrStateVictoryE.btlMgrStateTransition.TransitTo ==
            BattleState.Reset)
        {
            var apiCmd = "tdEclipse/finishEclipse";

            // The floor sent is the manager's current wave number cast to int; for example, wave 3
            // reports floor 3.
            var curFloor = _battleManagerContext.btlMgrWave.Wave;
            Contexts.World.CallEclipseFinish(
                (int)curFloor, (res) =>
                {
                    // Unit statistics and entity removal happen only in this first callback; the
                    // second callback passed here is empty, so nothing is done when that one is
                    // called.
                    _battleContext.LogicService.GetUnitStatisticsAndRemoveEntity();
                    _battleManagerContext.BattleFinish(apiCmd, res);
                },
                (fec) =>
                {
                });
        }
        // A won wave that is not the last (-> None) goes on: the Ready system readies the next wave from the round's clean-up.
        else if (btlMgrStateVictoryE.btlMgrStateTransition.TransitTo == BattleState.None)
        {
            btlMgrStateVictoryE.ReplaceBtlMgrStateTransition(BattleState.BATTLE_ROUND_CLEAN_UP, BattleState.Ready, 0);
        }
    }
}
