/*
 * Aura data made of an encoded radius and an effect set id, which here is an encoded string.
 */
using Entitas;

namespace Battle.Unit.PassiveEffect
{
    [Battle]
    public class AuraComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Radius;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString EffectSetID;
    }
}
