/*
 * Flag for the Jump combat state; Self events fire when it is added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.UnitCombatState
{
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class JumpComponent : IComponent
    {
    }
}
