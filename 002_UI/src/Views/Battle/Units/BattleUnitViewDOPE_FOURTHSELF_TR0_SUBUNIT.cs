/*
 * Declares a concrete subclass of BattleUnitViewBaseDOPE_SUBUNIT that has no members of its own.
 */
using DG.Tweening;

namespace Views.Battle.Units
{
    public class BattleUnitViewDOPE_FOURTHSELF_TR0_SUBUNIT : BattleUnitViewBaseDOPE_SUBUNIT
    {
        public BattleUnitViewDOPE_FOURTHSELF_TR0_SUBUNIT()
        {
        }
    }
}
