/*
 * Records three obscured flags: critical, shield hit and skill. Entitas notifies the entity's own
 * listeners whenever the component is replaced.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Event(EventTarget.Self)]
    public class MissileResultComponent : Entitas.IComponent
    {
        public ObscuredBool IsCritical;

        public ObscuredBool IsHitShield;
        
        public ObscuredBool IsSkill;
    }
}
