/*
 * Flag with no data marking the Move combat state.
 */
using Entitas;

namespace Battle.UnitCombatState
{
    [Battle]
    public sealed class MoveComponent : IComponent
    {
    }
}
