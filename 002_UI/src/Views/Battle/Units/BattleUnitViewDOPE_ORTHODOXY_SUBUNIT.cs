/*
 * Battle unit view that takes all of its behavior from BattleUnitViewBaseDOPE_SUBUNIT and adds
 * none of its own.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using static FF.EntityView.BattleView;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewDOPE_ORTHODOXY_SUBUNIT : BattleUnitViewBaseDOPE_SUBUNIT
    {
    }
}
