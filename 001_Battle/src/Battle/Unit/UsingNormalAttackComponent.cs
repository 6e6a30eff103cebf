/*
 * Flag with no data marking a unit that is using its normal attack.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class UsingNormalAttackComponent : IComponent
    {
    }
}
