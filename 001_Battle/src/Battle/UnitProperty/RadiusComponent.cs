/*
 * Stores the unit's radius as an encoded float.
 */
using Entitas;

namespace Battle.UnitProperty
{
    [Battle]
    public sealed class RadiusComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
