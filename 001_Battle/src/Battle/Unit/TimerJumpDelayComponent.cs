/*
 * Holds the jump delay timer as an encoded float.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class TimerJumpDelayComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
