/*
 * Declares a unique World flag with no fields, and an event component whose Any listeners are
 * notified whenever Updated is added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Consumable
{
    [World]
    [Unique]
    public class UpdateTarget : IComponent
    {
    }

    [World]
    [Event(EventTarget.Any)]
    public class ValueUpdated : IComponent
    {
        public bool Updated;
    }
}
