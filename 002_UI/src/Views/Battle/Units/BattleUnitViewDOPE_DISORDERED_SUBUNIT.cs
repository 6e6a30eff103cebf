/*
 * Adds nothing to BattleUnitViewBaseDOPE_SUBUNIT and only gives it a distinct concrete type.
 */
using DG.Tweening;

namespace Views.Battle.Units
{
    public class BattleUnitViewDOPE_DISORDERED_SUBUNIT : BattleUnitViewBaseDOPE_SUBUNIT
    {
        public BattleUnitViewDOPE_DISORDERED_SUBUNIT()
        {
        }
    }
}
