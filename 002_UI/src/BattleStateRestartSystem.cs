/*
 * Reactive systems that enter and leave the Restart state once a transition's countdown reaches
 * zero. On entry the Restart flag is set. On exit the flag is cleared, unit statistics are
 * gathered while unit entities are removed, and the battle is reset. The Main variants change both
 * ends: entry also re-raises a main-battle-restarted event flag, and exit resets the battle
 * without the statistics step.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BattleStateRestartTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;


    public BattleStateRestartTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
        // Matches only transitions into Restart whose delay is used up, so a delayed transition
        // fires on the pass where its countdown reaches zero or below.
        return entity.hasBtlMgrStateTransition &&
               entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Restart &&
               entity.btlMgrStateTransition.TransitDelay <= 0.0f;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        entities.SingleEntity().isBtlMgrStateRestart = true;
    }
}

public class BattleStateRestartTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;


    public BattleStateRestartTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
               entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Restart &&
               entity.btlMgrStateTransition.TransitDelay <= 0.0f;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        entities.SingleEntity().isBtlMgrStateRestart = false;

        // Statistics are gathered, with their unit entities removed, before ResetBattle runs.
        _battleContext.LogicService
                      .GetUnitStatisticsAndRemoveEntity();

        _battleContext.EntityManageService
                      .ResetBattle();
    }
}

public class MainBattleStateRestartTransitionOnEnterSystem : BattleStateRestartTransitionOnEnterSystem
{
    public MainBattleStateRestartTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var btlMgrEntity = entities.SingleEntity();

        // Setting the flag false then true removes and re-adds the event component. Listeners for
        // its addition then fire again even if it was still set from an earlier restart.
        _battleManagerContext.btlMgrStateEntity.isBtlMgrEventMainBattleRestarted = false;
        _battleManagerContext.btlMgrStateEntity.isBtlMgrEventMainBattleRestarted = true;
        btlMgrEntity.isBtlMgrStateRestart = true;
    }
}

public class MainBattleStateRestartTransitionOnExitSystem : BattleStateRestartTransitionOnExitSystem
{
    public MainBattleStateRestartTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {}

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // Unlike the base exit, the unit statistics step is skipped and only the battle reset
        // runs.
        entities.SingleEntity().isBtlMgrStateRestart = false;

        _battleContext.EntityManageService
                      .ResetBattle();
    }
}
