/*
 * Inherits everything from BattleUnitViewBaseDOPE_SUBUNIT and adds no fields, methods or
 * overrides.
 */
using DG.Tweening;

namespace Views.Battle.Units
{
    public class BattleUnitViewDOPE_COLD_SNAP_SUBUNIT : BattleUnitViewBaseDOPE_SUBUNIT
    {
        public BattleUnitViewDOPE_COLD_SNAP_SUBUNIT()
        {
        }
    }
}
