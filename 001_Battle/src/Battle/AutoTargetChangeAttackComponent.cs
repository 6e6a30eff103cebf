/*
 * Stores one ObscuredFloat, InRange, on a battle entity in the Battle context.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    [Battle]
    public class AutoTargetChangeAttackComponent : Entitas.IComponent
    {
        public ObscuredFloat InRange;
    }
}
