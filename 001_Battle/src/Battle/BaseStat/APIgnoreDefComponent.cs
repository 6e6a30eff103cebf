/*
 * Battle-context component that stores the APIgnoreDef stat as one encoded float.
 */
using Entitas;

namespace Battle.BaseStat
{
    [Battle]
    public sealed class APIgnoreDefComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
