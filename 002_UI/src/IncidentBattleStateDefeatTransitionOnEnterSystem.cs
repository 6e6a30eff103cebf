/*
 * Enters the Defeat state of an incident battle once a queued transition into Defeat comes due:
 * all spawners are deactivated, then the manager's defeat flag is set. The collector reacts to the
 * state-transition component being added, and Filter passes only entities bound for Defeat.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameEnums;
using GameData.JsonObject;

public class IncidentBattleStateDefeatTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;
    public IncidentBattleStateDefeatTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
        // The delay must be zero or below; a transition still counting down is filtered out.
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitTo == BattleState.Defeat &&
                entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var e = entities.SingleEntity();
        
        // Spawners are deactivated before the flag is raised, within the same Execute call.
        _battleContext.LogicService.DeactivateAllSpawners();
        
        e.isBtlMgrStateDefeat = true;
        
    }
}
