// Components of the battle context under Battle.UnitState (same layout as their World.UIStat twins).
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.UnitState
{
    /// <summary>
    /// EventTarget.Any makes Entitas generate listener code that reports this flag being added on
    /// any entity to listeners anywhere.
    /// </summary>
    [Battle]
    [Event(EventTarget.Any)]
    public sealed class AppearComponent : IComponent {}

    [Battle]
    public sealed class CombatComponent : IComponent {}

    [Battle]
    [Event(EventTarget.Any)]
    public sealed class DeadComponent : IComponent {}

    /// <summary>
    /// EventTarget.Self reports the flag only to listeners on the entity that receives it.
    /// </summary>
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class InitComponent : IComponent {}

    [Battle]
    [Event(EventTarget.Any)]
    public sealed class RetreatComponent : IComponent {}

    /// <summary>
    /// TransitFrom and TransitTo hold both ends of one state change in a single component.
    /// </summary>
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class TransitionComponent : IComponent { public GameEnums.UnitState TransitFrom; public GameEnums.UnitState TransitTo; }

    [Battle]
    public sealed class VictoryComponent : IComponent {}
}
