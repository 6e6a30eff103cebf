/*
 * World-context achievement data. Entities are found by GroupID through its primary index. The
 * last reward number and the assessment state notify only listeners on their own entity, once the
 * generated event systems process an add or replace.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Achieve
{
    [World]    
    public class GroupIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World]
    [Event(EventTarget.Self)]
    public class LastRewardNoComponent : IComponent
    {
        public int Value;
    }

    
    [World]    
    [Event(EventTarget.Self)]
    public class AsmtStateComponent : IComponent
    {
        /// <summary>
        /// State and counts share one component, so a single replace updates all three fields
        /// together.
        /// </summary>
        public GameEnums.AsmtState AsmtState;
        public long CurrCnt;
        public long MaxCnt;
    }
}
