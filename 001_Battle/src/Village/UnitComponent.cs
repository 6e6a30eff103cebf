/*
 * Village-context link to an ID. Its primary index maps each ID to at most one entity, and adding
 * a duplicate ID throws.
 */
using Entitas.CodeGeneration.Attributes;
using Entitas;

namespace Village
{
    [Village]
    public class UnitComponent : IComponent
    {
        [PrimaryEntityIndex]
        public int WIUnitEntityID;
    }
}
