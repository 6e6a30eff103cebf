/*
 * A field-less flag whose addition Entitas reports to the entity's own listeners, at event
 * priority 1.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Event(EventTarget.Self, EventType.Added, 1)]
    public sealed class DestroyedComponent : Entitas.IComponent
    {
    }
}
