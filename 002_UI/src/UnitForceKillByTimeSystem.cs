/*
 * Sets HP to 0 for any unit whose force-kill delay timer has reached zero or gone below it. The
 * timer component is not removed here.
 */
using System.Collections.Generic;
using Entitas;

public class UnitForceKillByTimeSystem : ReactiveSystem<BattleEntity> {
    public UnitForceKillByTimeSystem(BattleContext battleContext) : base(battleContext) {
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleTimerUnitForceKillDelay);
    }

    protected override bool Filter(BattleEntity entity) {
        // The value is checked again because the timer may have been replaced with a positive
        // value after it was collected.
        return entity.hasBattleTimerUnitForceKillDelay && entity.battleTimerUnitForceKillDelay.Value <= 0f;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            e.ReplaceBattleCurHP(0);
        }
    }
}
