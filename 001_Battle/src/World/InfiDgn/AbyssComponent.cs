/*
 * Unique World record of the abyss number and level, broadcast to any-entity listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.InfiDgn
{
    [World, Unique, Event(EventTarget.Any)]
    public sealed class AbyssComponent : IComponent
    {
        public int Number;
        public int Level;
    }
}
