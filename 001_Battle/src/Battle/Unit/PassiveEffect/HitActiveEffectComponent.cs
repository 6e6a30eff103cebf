/*
 * Pairs an effect set id with an encoded float chance for hit-triggered effects.
 */
using Entitas;

namespace Battle.Unit.PassiveEffect
{
    [Battle]
    public class HitActiveEffectComponent : IComponent
    {
        public string EffectSetID;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Chance;
    }
}
