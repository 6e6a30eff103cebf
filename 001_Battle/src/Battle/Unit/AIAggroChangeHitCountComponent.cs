/*
 * Stores an encoded int hit count that goes with AI aggro changes.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class AIAggroChangeHitCountComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
