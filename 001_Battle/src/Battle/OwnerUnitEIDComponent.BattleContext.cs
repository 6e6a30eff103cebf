/*
 * Holds an int eid marked EntityIndex, so entities can be looked up by this value.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    public class OwnerUnitEIDComponent : Entitas.IComponent
    {
        [EntityIndex]
        public int Value;
    }
}
