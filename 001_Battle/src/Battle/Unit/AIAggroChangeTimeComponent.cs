/*
 * Stores an encoded float time value that goes with AI aggro changes.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class AIAggroChangeTimeComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
