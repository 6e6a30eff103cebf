/*
 * Holds one ObscuredInt count on a battle entity in the Battle context.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    [Battle]
    public class UnitSpawnedCountComponent : Entitas.IComponent
    {
        public ObscuredInt Value;
    }
}
