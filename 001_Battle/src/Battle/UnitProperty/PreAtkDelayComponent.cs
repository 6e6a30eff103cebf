/*
 * Stores the pre-attack delay as an encoded float.
 */
using Entitas;

namespace Battle.UnitProperty
{
    [Battle]
    public sealed class PreAtkDelayComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
