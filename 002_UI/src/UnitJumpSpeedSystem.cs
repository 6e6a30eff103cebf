/*
 * Whenever a jumping unit's move-speed rate changes, scales its speed and any acceleration from
 * the base values stored in its jump speed. Because each update starts from those base values,
 * repeated rate changes do not compound.
 */
using System.Collections.Generic;
using Entitas;

public class UnitJumpSpeedSystem : ReactiveSystem<BattleEntity> {
    private BattleContext _battleContext;

    public UnitJumpSpeedSystem(BattleContext battleContext) : base(battleContext) {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitMoveSpeedRate);
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitMoveSpeedRate && entity.hasBattleUnitJumpSpeed;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            e.ReplaceSpeed((float)e.battleUnitJumpSpeed.Speed * (float)e.battleUnitMoveSpeedRate.Value);
            if (e.hasAcceleration) {
                // Acceleration scales with the square of the rate. For example, rate 0.5 turns an
                // acceleration of 8 into 2, and the existing duration is kept.
                e.ReplaceAcceleration((float)e.battleUnitJumpSpeed.Accel * (float)e.battleUnitMoveSpeedRate.Value * (float)e.battleUnitMoveSpeedRate.Value, e.acceleration.Duration);
            }
        }
    }
}
