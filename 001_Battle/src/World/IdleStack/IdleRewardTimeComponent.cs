/*
 * A single World-wide idle reward time value; replacing it notifies any-entity listeners.
 */
using FF;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.IdleStack
{
    [World, Unique, Event(EventTarget.Any)]
    public class IdleRewardTimeComponent : IComponent
    {
        public double Value;
    }
}
