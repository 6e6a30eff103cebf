/*
 * When a unit's combat-state transition targets Jump, stops the unit, starts a jump-delay timer
 * and raises the Jump state flag. The delay comes from the unit's spine animation info, so the
 * jump lines up with that animation's dash start.
 */
using System.Collections.Generic;
using Entitas;

public class UnitCombatStateJumpTransitionOnEnterSystem : ReactiveSystem<BattleEntity> {
    private BattleContext _battleContext;

    public UnitCombatStateJumpTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext) {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitCombatStateTransition && entity.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.Jump;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            // The unit is stopped first so it does not keep its previous movement during the
            // delay.
            _battleContext.LogicService.StopUnit(e);
            // The delay is the time of the fixed "dash_start" event in the unit's spine info.
            var jumpDelayTime = e.battleUnitPropertySpineInfo.Value.TryGet(Views.SpineInfo.EventT.EventFixed, "dash_start").EventTime;
            e.ReplaceBattleUnitTimerJumpDelay(jumpDelayTime);
            e.isBattleUnitCombatStateJump = true;
        }
    }
}
