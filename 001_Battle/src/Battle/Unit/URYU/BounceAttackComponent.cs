/*
 * BounceAttack tracks the bounces left and the unit ids already bounced to, while
 * BounceAttackBonus holds a list of float bonus rates.
 */
using Entitas;
using System.Collections.Generic;

namespace Battle.Unit.URYU
{
    [Battle]
    public class BounceAttackComponent : IComponent
    {
        public int BounceLeft;
        /// <summary>
        /// A HashSet, so adding the same unit id twice leaves only one entry.
        /// </summary>
        public HashSet<int> BouncedUnitEids;
    }

    [Battle]
    public class BounceAttackBonusComponent : IComponent
    {
        public List<float> BonusRates;
    }
}
