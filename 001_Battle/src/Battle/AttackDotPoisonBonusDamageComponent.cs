/*
 * Attaches one ObscuredFloat percentage, Pct, to a battle entity in the Battle context.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    [Battle]
    public class AttackDotPoisonBonusDamageComponent : Entitas.IComponent
    {
        public ObscuredFloat Pct;
    }
}
