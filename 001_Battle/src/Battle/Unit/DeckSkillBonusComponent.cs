/*
 * Stores an encoded float bonus rate that applies to deck skills.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class DeckSkillBonusComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat BonusRate;
    }
}
