/*
 * Empty subclass of BattleUnitViewBaseDOPE_SUBUNIT whose constructor only runs the base's
 * parameterless constructor.
 */
using DG.Tweening;

namespace Views.Battle.Units
{
    public class BattleUnitViewDOPE_GROTESQUE_SUBUNIT : BattleUnitViewBaseDOPE_SUBUNIT
    {
        public BattleUnitViewDOPE_GROTESQUE_SUBUNIT()
        {
        }
    }
}
