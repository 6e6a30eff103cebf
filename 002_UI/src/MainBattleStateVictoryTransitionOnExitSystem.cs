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

    /// <summary>
    /// Reports the won zone ("field/finishBattle", the command the field and shop handlers wait
    /// for) once its last wave is won; on success the changes and the next zone are applied before the battle finishes, and
    /// the reply is posted as a server response.
    /// </summary>
    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // The flag is cleared because the state is being left.
        var e = entities.SingleEntity();
        e.isBtlMgrStateVictory = false;
        // A won wave that is not the zone's last (Victory -> None) goes on: the field is cleared as a restart clears it and
        // the Ready system readies the next wave, as it does on leaving RESULT; the win is reported after the last.
        if (e.btlMgrStateTransition.TransitTo == GameEnums.BattleState.None)
        {
            _battleContext.EntityManageService.ResetBattle();
            e.ReplaceBtlMgrStateTransition(GameEnums.BattleState.RESULT, GameEnums.BattleState.READY, 0);
            return;
        }
        // A skipped battle story (DialogueControl.SkipStory: its ending loading shown over the won battle) ends with the
        // battle, its view gone and the UI shown again; its start and skip marks stay for the next Prepare.
        if (e.isBtlMgrStorySkipped && e.hasBtlMgrStoryStarted) e.AddBtlMgrEventStoryFinishPending(e.btlMgrStoryStarted.StoryID);
        string apiCmd = "field/finishBattle";
        var param = new FF.Param.FieldFinishBattle
        {
            zoneToTry = Contexts.World.worldMainDungeonZone.Zone,
            win = true,
            skipped = false,
        };
        Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, (l3FuncRes) =>
        {
            // On a failed response nothing is applied and BattleFinish is not called, so the
            // battle stays open.
            if (l3FuncRes.IsOK())
            {
                FieldFinishBattle res = FuncHelper.FuncResFromL3Res<FieldFinishBattle>(l3FuncRes);
                Contexts.World.ApplyChanges(res);
                Contexts.World.ReplaceWorldMainDungeonZone(res.nextZone);
                _battleManagerContext.BattleFinish(apiCmd, res);
                Contexts.World.CreateEntity().AddWorldProxyServerResp(apiCmd, res);
            }
        });
    }
}
