/*
 * Stores hero-wide values in the World context: a single begin time, and four key/value families
 * (High, SlotExpand, StateBool, StateInt), each with a string key under a primary index. A record
 * is found by its key, and a repeated key throws.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;

namespace World.Hero
{
    [WorldAttribute, Unique]
    public class GameBeginTimeComponent : IComponent //創角日期
    {
        public double Value;
    }

    /// <summary>
    /// [World] and [WorldAttribute] name the same attribute, so these components belong to the same
    /// context.
    /// </summary>
    [World]
    public class HighKeyComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World]
    public class HighValueComponent : IComponent
    {
        /// <summary>
        /// HighValue has no Event attribute, so replacing it notifies no listener.
        /// </summary>
        public long Value;
    }
    
    [World]
    public class SlotExpandSlotLimitIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World, Event(EventTarget.Any)]
    public class SlotExpandCountComponent : IComponent
    {
        public int Value;
    }

    [World]
    public class StateBoolKeyComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World, Event(EventTarget.Any)]
    public class StateBoolValueComponent : IComponent
    {
        public bool Value;
    }
    
    [World]
    public class StateIntKeyComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World, Event(EventTarget.Any)]
    public class StateIntValueComponent : IComponent
    {
        /// <summary>
        /// Held as a long despite the Int name, so values beyond int range fit, and casting to int
        /// can overflow.
        /// </summary>
        public long Value;
    }
}
