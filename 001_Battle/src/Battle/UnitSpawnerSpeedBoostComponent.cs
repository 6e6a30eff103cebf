/*
 * Stores one ObscuredFloat boost value on a battle entity in the Battle context.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    [Battle]
    public sealed class UnitSpawnerSpeedBoostComponent : Entitas.IComponent
    {
        public ObscuredFloat Value;
    }
}
