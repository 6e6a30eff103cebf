/*
 * Fear status that holds an encoded duration and the casting unit's encoded entity id; Self events
 * fire when it is removed.
 */
using Entitas.CodeGeneration.Attributes;
using Entitas;


namespace Battle.Unit.Status
{
    [Battle]
    [Event(EventTarget.Self, EventType.Removed)]
    public class FearComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt CastUnitEid;
    }
}
