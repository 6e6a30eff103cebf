/*
 * Two reactive systems handle a PVP test battle's Defeat state from the battle manager's
 * transition component, with no server call. Entering Defeat sets the Defeat flag once the
 * transition delay has run out. Leaving it clears the flag, removes reset protection from the user
 * team's in-field and out-field deck entities and resets the battle. When the move is on to
 * FinishingBattle, it also adds a FINISH proxy response to the world.
 */
using System.Collections.Generic;
using Entitas;

public class PVPTestBattleStateDefeatTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    public PVPTestBattleStateDefeatTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        // The enter system matches TransitTo Defeat while the exit system below matches
        // TransitFrom Defeat; both wait for TransitDelay to reach zero or less.
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Defeat &&
               entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        BattleManagerEntity btlMgrEntity = entities.SingleEntity();
        btlMgrEntity.isBtlMgrStateDefeat = true;
    }
}

public class PVPTestBattleStateDefeatTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;

    public PVPTestBattleStateDefeatTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Defeat &&
               entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        BattleManagerEntity btlMgrEntity = entities.SingleEntity();
        btlMgrEntity.isBtlMgrStateDefeat = false;

        var inFieldEntity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
        var outFieldEntity = _battleContext.LogicService.GetOutFieldUnitsEntity(GameEnums.TeamType.User);

        // Clearing isDontDestroyOnReset on both user deck slot entities lets ResetBattle handle
        // them like any other entity.
        inFieldEntity.isDontDestroyOnReset = false;
        outFieldEntity.isDontDestroyOnReset = false;

        // Reset battle.
        _battleContext.EntityManageService.ResetBattle();

        // Only a move on to FinishingBattle adds the world proxy response; other exits from Defeat
        // just reset.
        if (btlMgrEntity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.FinishingBattle)
        {
            Contexts.World.CreateEntity().AddWorldProxyServerResp("FINISH", null);
        }
    }
}
