using System.Collections.Generic;
using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;

/// <summary>
/// 戰鬥狀態轉換-勝利, 離開此狀態要做的事
/// </summary>
public class MainBattleStateVictoryTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    public MainBattleStateVictoryTransitionOnExitSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
    }

    /// <summary>
    /// Fires whenever the state transition component is added or replaced; Filter below narrows it.
    /// </summary>
    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    /// <summary>
    /// Passes only transitions leaving VICTORY whose TransitDelay is zero or below, so a pending
    /// delayed exit does not fire early.
    /// </summary>
    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition
            && entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.VICTORY
            && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        string apiCmd = "FIELD_FINISH_BATTLE";
        // The signature arguments are consumed here, so a second run for the same command gets a
        // fresh check rather than reusing them.
        var sigArgs = BackEnd.Instance.CheckAndConsumeSignatureArgs(apiCmd);

        long curTime = TimeUtil.util.Now();
        // Without valid signature arguments nothing is posted and the battle is never finished by
        // this system.
        if (!Model.IsSigArgsValid(sigArgs, apiCmd, curTime))
        {
            D.Warn($"Sig arguments is not valid. sigArgs: {sigArgs}, curTime: {curTime}");
            return;
        }

        BackEnd.Instance.Post(Contexts.World.FieldService.FinishBattle(sigArgs["sig"], (long)sigArgs["ts"],
            (l3FuncRes) =>
            {
                // On a failed response nothing is applied and BattleFinish is not called, so the
                // battle stays open.
                if (l3FuncRes.IsOK())
                {
                    FieldFinishBattle res = FuncHelper.FuncResFromL3Res<FieldFinishBattle>(l3FuncRes);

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
            }));
    }
}
