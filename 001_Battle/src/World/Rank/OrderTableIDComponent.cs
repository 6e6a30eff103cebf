/*
 * Rank order table ID with a primary index, giving one-entity lookup by value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World.Rank
{
    [World]
    public class OrderTableIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }
}
