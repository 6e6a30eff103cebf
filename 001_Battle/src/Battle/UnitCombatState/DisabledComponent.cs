/*
 * Flag with no data marking the Disabled combat state.
 */
using Entitas;

namespace Battle.UnitCombatState
{
    [Battle]
    public class DisabledComponent : IComponent
    {
    }
}
