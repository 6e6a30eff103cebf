/*
 * Leaves the Victory state for an arena battle. On a transition out of Victory with no delay left,
 * it clears the Victory flag and, only when the target is Reset, asks the server to finish the
 * arena battle. The server's answer is applied to the world and handed to BattleFinish only when
 * it reports success; on any other answer neither happens.
 */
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

public partial class ArenaBattleStateVictoryTransitionOnExitSystem
    : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;

    public ArenaBattleStateVictoryTransitionOnExitSystem(
        BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        // The battle context is resolved once here from the manager's battle name.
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
        // Matches on TransitFrom, so it fires for every target that leaves Victory, Reset or not.
        return
            entity.hasBtlMgrStateTransition &&
            (entity.btlMgrStateTransition.TransitFrom == BattleState.Victory) &&
            (entity.btlMgrStateTransition.TransitDelay <= 0.0f);
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // SingleEntity expects the collected list to hold exactly one manager entity.
        var e = entities.SingleEntity();
        // The flag is cleared as the state is left (else the Victory state system adds its transition, and the finish, again).
        e.isBtlMgrStateVictory = false;
        
        // Any target other than Reset sends nothing here, and no cleanup runs.
        if (e.btlMgrStateTransition.TransitTo == BattleState.Reset)
        {
            var apiCmd = $"arena/finishBattle";
            FuncHelper.ReqMsgClrc(apiCmd, (l3FuncRes) => {
                if (l3FuncRes.IsOK())
                {
                    // The typed result is built only inside the success branch, so a failed reply
                    // never reaches ApplyChanges or BattleFinish.
                    var l3FuncResMaster = FuncHelper.FuncResFromL3Res<ArenaBattleFinish>(l3FuncRes);
                    Contexts.World.ApplyChanges(l3FuncResMaster);
                    _battleManagerContext.BattleFinish(apiCmd, l3FuncResMaster);
                }
            });
        }
    }
}
