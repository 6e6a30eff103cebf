/*
 * Lowers the Jump state flag on any unit whose combat-state transition leaves Jump. It pairs with
 * the enter system, which raises the flag and starts the jump-delay timer for the same transition
 * component.
 */
using System.Collections.Generic;
using Entitas;

public class UnitCombatStateJumpTransitionOnExitSystem : ReactiveSystem<BattleEntity> {
    public UnitCombatStateJumpTransitionOnExitSystem(BattleContext battleContext) : base(battleContext) {
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitCombatStateTransition && entity.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.Jump;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            e.isBattleUnitCombatStateJump = false;
        }
    }
}
