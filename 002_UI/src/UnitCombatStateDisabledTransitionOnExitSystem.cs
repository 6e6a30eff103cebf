/*
 * Lowers the Disabled state flag on any unit whose combat-state transition leaves Disabled. It
 * pairs with the enter system, which reacts to the same transition component through TransitTo.
 */
using System.Collections.Generic;
using Entitas;

public class UnitCombatStateDisabledTransitionOnExitSystem : ReactiveSystem<BattleEntity> {
    public UnitCombatStateDisabledTransitionOnExitSystem(BattleContext battleContext) : base(battleContext) {
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
    }

    protected override bool Filter(BattleEntity entity) {
        // Only TransitFrom is checked, so a transition from Disabled to Disabled would also lower
        // the flag.
        return entity.hasBattleUnitCombatStateTransition && entity.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.Disabled;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            e.isBattleUnitCombatStateDisabled = false;
        }
    }
}
