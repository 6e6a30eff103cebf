/*
 * Ends combat as soon as a transition leaving COMBAT is due. It clears isBtlMgrStateCombat, which
 * stops the combat state checks, then calls ForceRemoveAllCarawayDmgRestoreInsts on the battle's
 * logic service.
 */
using Entitas;
using System.Collections.Generic;

public class BattleStateCombatTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity> {

    private readonly BattleContext _battleContext;

    public BattleStateCombatTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
    }

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
		return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
	}

	/// <summary>
	/// Matching is on the source state, so victory, defeat or any other exit from COMBAT passes
	/// once its delay is zero or below.
	/// </summary>
	protected override bool Filter(BattleManagerEntity entity) {
		return entity.hasBtlMgrStateTransition
		    && entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.COMBAT
		    && entity.btlMgrStateTransition.TransitDelay <= 0;
	}

	protected override void Execute(List<BattleManagerEntity> entities) {
		var btlMgrEntity = entities.SingleEntity();
	    btlMgrEntity.isBtlMgrStateCombat = false;
        _battleContext.LogicService.ForceRemoveAllCarawayDmgRestoreInsts();

	}

}
