/*
 * Carries one flag, ShowHitEffect, on a battle entity in the Battle context.
 */
namespace Battle
{
    [Battle]
    public class NoDamageAttackComponent : Entitas.IComponent
    {
        public bool ShowHitEffect;
    }
}
