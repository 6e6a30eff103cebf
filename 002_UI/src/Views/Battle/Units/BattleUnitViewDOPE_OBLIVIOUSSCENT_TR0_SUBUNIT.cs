/*
 * Inherits BattleUnitViewBaseDOPE_SUBUNIT unchanged, and its explicit empty constructor behaves
 * exactly like an omitted one.
 */
using DG.Tweening;

namespace Views.Battle.Units
{
    public class BattleUnitViewDOPE_OBLIVIOUSSCENT_TR0_SUBUNIT : BattleUnitViewBaseDOPE_SUBUNIT
    {
        public BattleUnitViewDOPE_OBLIVIOUSSCENT_TR0_SUBUNIT()
        {
        }
    }
}
