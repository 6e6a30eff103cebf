/*
 * Holds idle-stack data in the World context: buy and free counts, a diamond number and quick hero
 * exp, each single and with an Any event, plus a ValuObj component with neither attribute.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Types.Valu;
using World;

namespace World.IdleStack
{
    [Unique, WorldAttribute, Event(EventTarget.Any)]
    public class BuyCountComponent : IComponent
    {
        public int Value;
    }

    [Unique, WorldAttribute, Event(EventTarget.Any)]
    public class FreeCountComponent : IComponent
    {
        public int Value;
    }

    [Unique, WorldAttribute, Event(EventTarget.Any)]
    public class DiamondNumComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Event(EventTarget.Any), Unique]
    public class QuickHeroExpComponent : IComponent
    {
        /// <summary>
        /// ObscuredInt, from the CodeStage anti-cheat library, keeps the number masked in memory
        /// and converts implicitly to and from int.
        /// </summary>
        public ObscuredInt Value;
    }

    /// <summary>
    /// Not marked Unique and without events, so several entities may carry it and replacements
    /// notify nothing.
    /// </summary>
    [WorldAttribute]
    public class QuickValuComponent : IComponent
    {
        public ValuObj Value;
    }
}
