/*
 * Describes gear entities in the World context. Guid has a primary index for lookup by that
 * string; UnitGuid is a plain string, and the upgrade, point and item values notify listeners when
 * set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;

namespace World.Gear
{
    /// <summary>
    /// With both Self and Any events, a replace notifies listeners on this entity and also
    /// listeners watching every entity.
    /// </summary>
    [WorldAttribute, Event(EventTarget.Self), Event(EventTarget.Any)]
    public sealed class UpgradeComponent : IComponent
    {
        public int Value; //裝備強化點數
    }

    [WorldAttribute, Event(EventTarget.Self)]
    public sealed class PointComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute, Event(EventTarget.Any)]
    public sealed class GuidComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    /// <summary>
    /// No index attribute here, so there is no generated lookup by this value, and finding gear by
    /// it means iterating a group.
    /// </summary>
    [WorldAttribute]
    public sealed class UnitGuidComponent : IComponent
    {
        public string Value;
    }

    [WorldAttribute, Event(EventTarget.Self), Event(EventTarget.Any)]
    public sealed class MCItemIDComponent : IComponent
    { 
        public string Value;
    }
}
