/*
 * When a unit's combat-state transition targets Disabled, resets the unit's actions through the
 * logic service and raises the Disabled state flag. A matching exit system lowers the flag again.
 * Both watch the same transition component and choose by TransitTo or TransitFrom.
 */
using System.Collections.Generic;
using Entitas;

public class UnitCombatStateDisabledTransitionOnEnterSystem : ReactiveSystem<BattleEntity> {
    protected readonly BattleContext _battleContext;
    protected readonly BattleManagerContext _battleManagerContext;

    public UnitCombatStateDisabledTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext) {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
    }

    protected override bool Filter(BattleEntity entity) {
        // The value is checked again because the transition may have been removed or changed after
        // it was collected.
        return entity.hasBattleUnitCombatStateTransition && entity.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.Disabled;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            // Actions are reset before the flag is raised, so the unit enters Disabled with
            // nothing pending.
            _battleContext.LogicService.ResetActions(e);
            e.isBattleUnitCombatStateDisabled = true;
        }
    }
}
