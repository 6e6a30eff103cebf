/*
 * Keeps shop-related hero state as single World components: VIP point and level, in-app counts and
 * cents, and int ID sets for special and abyss worlds, unlocked and taken. Every one raises an Any
 * event when added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;
using System.Collections.Generic;

namespace World.Hero.Shop
{
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class VipPointComponent : IComponent 
    {
        public int Value;
    }

    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class VipLevelComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class InAppCountComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class InAppMailCountComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class InAppCentComponent : IComponent
    {
        /// <summary>
        /// An int tops out at 2,147,483,647, so a sum past that overflows.
        /// </summary>
        public int Value;
    }

    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class SpeWorldUnlockComponent : IComponent
    {
        /// <summary>
        /// Mutating the set in place fires no event; replace the component with the changed set so
        /// listeners run.
        /// </summary>
        public HashSet<int> Value;
    }
    
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class SpeWorldTakenComponent : IComponent
    {
        public HashSet<int> Value;
    }
    
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class AbyssWorldUnlockComponent : IComponent
    {
        public HashSet<int> Value;
    }
    
    /// <summary>
    /// Unlock and Taken are separate sets, so nothing here stops an ID from being in Taken without
    /// being in Unlock.
    /// </summary>
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class AbyssWorldTakenComponent : IComponent
    {
        public HashSet<int> Value;
    }
}
