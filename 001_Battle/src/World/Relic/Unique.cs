/*
 * Relic offers are found by an integer index that must be unique per entity, and one World-wide
 * value holds the offer refresh time.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using CodeStage.AntiCheat.ObscuredTypes;

namespace World.Relic
{
    [World]
    public sealed class OfferIndexComponent : IComponent
    {
        [PrimaryEntityIndex]
        public int Value;
    }

    [World, Unique]
    public sealed class OfferRefreshTimeComponent : IComponent
    {
        public double Value;
    }
}
