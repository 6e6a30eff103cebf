/*
 * Encoded int group index marked [EntityIndex], so all entities that share one value can be looked
 * up together.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit
{
    [Battle]
    public class IncidentDefGroupIndexComponent : IComponent
    {
        [EntityIndex]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
