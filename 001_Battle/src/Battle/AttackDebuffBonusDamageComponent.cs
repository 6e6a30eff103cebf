/*
 * Attaches a single percentage, Pct, held as an ObscuredFloat, to a battle entity.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    [Battle]
    public class AttackDebuffBonusDamageComponent : Entitas.IComponent
    {
        public ObscuredFloat Pct;
    }
}
