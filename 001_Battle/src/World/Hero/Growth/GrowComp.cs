/*
 * Holds hero growth as four single ints: level, a separate UI level, exp and stacked exp. Each one
 * raises an Any event when added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;

namespace World.Hero.Growth
{
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class LevelComponent : IComponent 
    {
        public int Value;
    }

    /// <summary>
    /// Stored apart from Level, so the two can differ until each is replaced.
    /// </summary>
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class UILevelComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class ExpComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class ExpStackedComponent : IComponent
    {
        public int Value;
    }
}
