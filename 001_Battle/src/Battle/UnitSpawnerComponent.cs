/*
 * Stores one ObscuredFloat, CoolTime, on a battle entity in the Battle context.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    [Battle]
    public sealed class UnitSpawnerComponent : Entitas.IComponent
    {
        public ObscuredFloat CoolTime;
    }
}
