/*
 * Holds an ObscuredInt eid marked EntityIndex, so systems can look up entities by its value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    public class PeneAttackAttachedUnitEidComponent : Entitas.IComponent
    {
        [EntityIndex]
        public ObscuredInt Value;
    }
}
