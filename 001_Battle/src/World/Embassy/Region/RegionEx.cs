/*
 * World-context embassy region data. Regions are looked up by ID, growth point and level share one
 * component, and the LvSync type comes in through the static using of RegionGrowth.
 */
using System;
using Entitas;
using static FF.Res.Embassy.RegionGrowth;

namespace World.Embassy.Region
{
    [WorldAttribute]
    public sealed class RegionIDComponent : IComponent
    {
        [Entitas.CodeGeneration.Attributes.PrimaryEntityIndex]
        public String Value;
    }

    [WorldAttribute]
    [Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public sealed class GrowthComponent : IComponent
    {
        /// <summary>
        /// Point and level are replaced together, so a listener on this entity always receives both
        /// values from the same update.
        /// </summary>
        public int Point;
        public int Level;
    }

    [WorldAttribute]
    [Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public sealed class LvSyncComponent : IComponent
    {
        public LvSync LvSync;
    }
}
