/*
 * Two single connection records, a double time and an int day count, each notifying Any listeners
 * when added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;

namespace World.Hero.Record
{
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class ConnTimeComponent : IComponent
    {
        public double Value;
    }

    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class ConnDayCountComponent : IComponent
    {
        public int Value;
    }
}
