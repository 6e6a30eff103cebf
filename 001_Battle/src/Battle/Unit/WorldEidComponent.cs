/*
 * A plain int id marked [PrimaryEntityIndex]; each value may belong to only one entity, and a
 * duplicate throws.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit
{
    [Battle]
    public class WorldEidComponent : IComponent
    {
        [PrimaryEntityIndex]
        public int Value;
    }
}
