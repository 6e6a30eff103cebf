/*
 * Forwards position updates to the base handler only while the unit is not dead, so position
 * changes after death are ignored.
 */
using System.Numerics;

namespace Views.Refactor
{
    public class UnitPositionEventHandler : PositionEventHandler 
    {
        public override void OnPosition(BattleEntity entity, Vector2 Value) {
            if (!entity.isBattleUnitStateDead)
            {
                base.OnPosition(entity, Value);
            }
        }
    }
}
