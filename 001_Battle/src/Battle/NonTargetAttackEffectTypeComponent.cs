/*
 * Stores one GameEnums.EffectTarget value on a battle entity in the Battle context.
 */
using FF.EntitasBase.ViewInterface;

namespace Battle
{
    [Battle]
    public class NonTargetAttackEffectTypeComponent : Entitas.IComponent
    {
        public GameEnums.EffectTarget Value;
    }
}
