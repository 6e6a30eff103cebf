/*
 * Holds the return jump delay timer as an encoded float.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class TimerReturnJumpDelayComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
