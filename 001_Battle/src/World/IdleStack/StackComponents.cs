/*
 * Unique World values for idle stacking: last stack time, stack seconds, stack count and hero
 * experience, each firing an any-entity event when replaced.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World.IdleStack
{
    [World, Unique, Event(EventTarget.Any)]
    public class LastStackTimeComponent : IComponent
    {
        public double Value;
    }

    [World, Unique, Event(EventTarget.Any)]
    public class StackSecondsComponent : IComponent
    {
        public double Value;
    }

    [World, Unique, Event(EventTarget.Any)]
    public class StackCountComponent : IComponent
    {
        public int Value;
    }


    [World, Unique, Event(EventTarget.Any)]
    public class HeroExpComponent : IComponent
    {
        /// <summary>
        /// Held as an anti-cheat ObscuredInt, so the value is kept masked in memory.
        /// </summary>
        public ObscuredInt Value;
    }
}
