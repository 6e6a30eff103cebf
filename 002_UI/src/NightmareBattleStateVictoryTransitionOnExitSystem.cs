using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;

/// <summary>
/// 戰鬥狀態轉換-勝利, 離開此狀態要做的事
/// </summary>
public class NightmareBattleStateVictoryTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    public NightmareBattleStateVictoryTransitionOnExitSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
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
        return entity.hasBtlMgrStateTransition
            && entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.VICTORY
            && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    /// <summary>
    /// Reports the cleared stage once its last wave is won; the reply is applied and the battle finished with it (the room-type
    /// teardown posts it as the "tdNightmare/finish" server response that the nightmare battle UI handles).
    /// </summary>
    protected override void Execute(System.Collections.Generic.List<BattleManagerEntity> entities)
    {
        // The flag is cleared as the state is left (else the Victory state system adds its transition, and the finish, again).
        var e = entities.SingleEntity();
        e.isBtlMgrStateVictory = false;
        // A won wave that is not the last (-> None) goes on: the field is cleared and the next wave readied as the Ready system reads it.
        if (e.btlMgrStateTransition.TransitTo == GameEnums.BattleState.None)
        {
            _battleContext.EntityManageService.ResetBattle();
            e.ReplaceBtlMgrStateTransition(GameEnums.BattleState.BATTLE_ROUND_CLEAN_UP, GameEnums.BattleState.Ready, 0);
            return;
        }
        string apiCmd = "tdNightmare/finish";
        var param = new FF.Param.TDNightmareFinish
        {
            openID = _battleManagerContext.btlMgrEntryBattleOperaInfo.OpenID,
            stage = Contexts.World.GetNightmareNextStage(),
            skipped = false,
            victory = true,
        };
        Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, (l3FuncRes) =>
        {
            var res = FuncHelper.FuncResFromL3Res<TDNightmareFinish>(l3FuncRes);
            if (l3FuncRes.IsOK())
            {
                Contexts.World.ApplyChanges(res);
                Contexts.World.ReplaceWorldNightmareNightmare(res.nightmare);
            }
            _battleManagerContext.BattleFinish(apiCmd, res);
        });
    }
}
