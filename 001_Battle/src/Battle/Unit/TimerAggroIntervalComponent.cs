/*
 * Holds the aggro interval timer as an encoded float.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class TimerAggroIntervalComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
