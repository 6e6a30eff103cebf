/*
 * Relic entities indexed by a unique GUID, each with an offer bought flag; both components raise
 * any-entity events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using CodeStage.AntiCheat.ObscuredTypes;

namespace World.Relic
{
    [World, Event(EventTarget.Any)]
    public sealed class GuidComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World, Event(EventTarget.Any)]
    public sealed class OfferBoughtComponent : IComponent
    {
        public bool Value;
    }
}
