/*
 * Declares no state or behavior, and construction passes straight to
 * BattleUnitViewBaseDOPE_SUBUNIT's parameterless constructor.
 */
using DG.Tweening;

namespace Views.Battle.Units
{
    public class BattleUnitViewDOPE_LESSONS_SUBUNIT : BattleUnitViewBaseDOPE_SUBUNIT
    {
        public BattleUnitViewDOPE_LESSONS_SUBUNIT()
        {
        }
    }
}
