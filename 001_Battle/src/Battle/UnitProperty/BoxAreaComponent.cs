/*
 * Stores the unit's box area value as an encoded float.
 */
using Entitas;

namespace Battle.UnitProperty
{
    [Battle]
    public sealed class BoxAreaComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
