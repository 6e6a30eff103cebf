/*
 * Leaves the Defeat state of an eclipse battle. Whatever the target state, it clears the defeat
 * flag, drops the keep-on-reset flag from the user's in-field and out-of-field unit entities, and
 * resets the battle. Only a Reset target then reports the finish to the world context with a wave
 * number. On success it removes entities after gathering statistics and calls BattleFinish.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameEnums;
using FENVOLIA.Backend;

public class EclipseBattleStateDefeatTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;
    public EclipseBattleStateDefeatTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitFrom == BattleState.Defeat &&
                entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var e = entities.SingleEntity();
        e.isBtlMgrStateDefeat = false;

        var actorInField =  _battleContext.LogicService.GetInFieldUnitsEntity(TeamType.User);
        var actorOutOfField = _battleContext.LogicService.GetOutFieldUnitsEntity(TeamType.User);
        // Both flags are cleared before ResetBattle runs, for every target state and not only for
        // Reset.
        actorInField.isDontDestroyOnReset = false;
        actorOutOfField.isDontDestroyOnReset = false;
        _battleContext.EntityManageService.ResetBattle();
        //返回战斗院
        if (e.btlMgrStateTransition.TransitTo == BattleState.Reset)
        {
            string apiCmd = $"tdEclipse/finishEclipse";
            // One is taken off the current wave, so a defeat on wave 4 reports 3.
            var battleWave = (int) _battleManagerContext.btlMgrWave.Wave - 1;
            Contexts.World.CallEclipseFinish(battleWave, (mRes)=>{
                _battleContext.LogicService.GetUnitStatisticsAndRemoveEntity();
                _battleManagerContext.BattleFinish(apiCmd, mRes);
            },(error)=>{
            });
        }
    }
}
