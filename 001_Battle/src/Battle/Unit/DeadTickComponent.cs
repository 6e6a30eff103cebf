/*
 * Stores an encoded long tick value under the name DeadTick.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class DeadTickComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Value;
    }
}
