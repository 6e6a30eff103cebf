/*
 * Encoded int spawn group index marked [EntityIndex], so all units in one group can be looked up.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit
{
    [Battle]
    public class SpawnGroupIndexComponent : IComponent
    {
        [EntityIndex]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
