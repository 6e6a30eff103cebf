/*
 * Flag for the digging combat state; Self events fire when it is added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.UnitCombatState.D9
{
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class DiggingComponent : IComponent
    {
    }
}
