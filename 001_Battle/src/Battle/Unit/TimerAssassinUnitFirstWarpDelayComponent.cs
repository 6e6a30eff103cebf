/*
 * Holds the assassin unit's first warp delay timer as an encoded float.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class TimerAssassinUnitFirstWarpDelayComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
