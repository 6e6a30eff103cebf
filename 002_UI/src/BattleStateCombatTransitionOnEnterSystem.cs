/*
 * Starts combat once a transition to COMBAT is due, meaning its delay is zero or below. It sets
 * isBtlMgrStateCombat, which lets the combat state systems run, and activates the battle's default
 * unit spawners.
 */
using Entitas;
using System.Collections.Generic;

public class BattleStateCombatTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>  {

    private readonly BattleManagerContext _battleManagerContext;
    private readonly BattleContext _battleContext;
    private IGroup<BattleEntity> _spawners;
    /// <summary>
    /// Reused on every run; GetEntities fills it with the current spawners, so activation loops
    /// over this copy rather than over the live group.
    /// </summary>
    private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    public BattleStateCombatTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
        // The group is created once and stays live, so it also includes spawners added after
        // construction.
        _spawners = _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner);
    }

	protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
		return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
	}

	protected override bool Filter(BattleManagerEntity entity) {
		return entity.hasBtlMgrStateTransition
		    && entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.COMBAT
		    && entity.btlMgrStateTransition.TransitDelay <= 0;
	}

	protected override void Execute(List<BattleManagerEntity> entities) {
		var btlMgrEntity = entities.SingleEntity();
        btlMgrEntity.isBtlMgrStateCombat = true;
        foreach (var e in _spawners.GetEntities(_buffer)) {
		    // Only default spawners without a Timer component are activated.
		    if (e.hasTimer || !e.isBattleDefaultSpawner) continue;
            _battleContext.LogicService.ActivateSpawner(e);
        }
	}

}
