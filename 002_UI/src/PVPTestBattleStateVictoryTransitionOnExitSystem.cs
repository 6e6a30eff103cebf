/*
 * Handles leaving VICTORY in the PVP test battle once the delay is spent. It clears the victory
 * flag, lowers the keep-on-reset mark on the user team's in-field and out-field unit entities, and
 * resets the battle. Only a transition into PVP_TEST_PLAYBACK also posts a "FINISH" server
 * response with no payload to the world context.
 */
using System.Collections.Generic;
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;

/// <summary>
/// 戰鬥狀態轉換-勝利, 離開此狀態要做的事
/// </summary>
public class PVPTestBattleStateVictoryTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    public PVPTestBattleStateVictoryTransitionOnExitSystem(BattleManagerContext battleManagerContext)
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

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        BattleManagerEntity btlMgr = entities.SingleEntity();
        btlMgr.isBtlMgrStateVictory = false;
        // Both entities are used without a null check, so the User team's in-field and out-field
        // entities must exist when this runs.
        BattleEntity inFieldUnitsEntity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
        BattleEntity outFieldUnitsEntity = _battleContext.LogicService.GetOutFieldUnitsEntity(GameEnums.TeamType.User);
        // The marks are lowered before ResetBattle runs; lowering them afterwards would not affect
        // this reset.
        inFieldUnitsEntity.isDontDestroyOnReset = false;
        outFieldUnitsEntity.isDontDestroyOnReset = false;
        _battleContext.EntityManageService.ResetBattle();

        // For example, VICTORY to PVP_TEST_PLAYBACK posts FINISH, and any other target only
        // resets.
        if (btlMgr.btlMgrStateTransition.TransitTo == GameEnums.BattleState.PVP_TEST_PLAYBACK)
        {
            Contexts.World.CreateEntity().AddWorldProxyServerResp("FINISH", null);
        }

    }
}
