/*
 * Makes a unit nontargetable to opponents for an encoded duration and carries an encoded
 * UseSkillSpeedRate flag.
 */
using Entitas;

namespace Battle.Unit.Status
{
    [Battle]
    public class NontargetableToOpponentComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool UseSkillSpeedRate;
    }
}
