/*
 * Pairs an effect set id with an encoded float chance for attack-triggered effects.
 */
using Entitas;

namespace Battle.Unit.PassiveEffect
{
    [Battle]
    public class AtkActiveEffectComponent : IComponent
    {
        public string EffectSetID;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Chance;
    }
}
