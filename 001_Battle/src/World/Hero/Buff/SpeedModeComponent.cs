/*
 * A single speed-mode int in the World context, with an Any event on each add or replace.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;

namespace World.Hero.Buff
{
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class SpeedModeComponent : IComponent
    {
        public int Value;
    }


}
