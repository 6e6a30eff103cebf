/*
 * Extension methods that read a BattleEntity's optional attack components and turn them into
 * presentation choices: glow color, hit sound, hit effect prefab and hit effect type. When a
 * component is absent, each method returns a fixed fallback instead.
 */
using FF.EntitasBase.ViewInterface;

namespace Battle
{
    
    public static class AttackEntityHelper
    {
        public static Event.GlowColor GetUnitGlowColorFromAttackE(this BattleEntity e)
        {
            var glowColor = Event.GlowColor.Red;

            if (e.hasBattleAttackGlowEffect)
            {
                glowColor = e.battleAttackGlowEffect.Color;
            }

            return glowColor;
        }

        public static string GetHitSoundID(this BattleEntity e)
        {
            if (e.hasBattleAttackHitSound)
            {
                return e.battleAttackHitSound.SoundID;
            }

            // An entity without a hit sound component yields an empty ID.
            return string.Empty;
        }
        
        public static string GetUnitHitEffectPrefabIDFromAttackE(this BattleEntity e, bool critical, bool hasTargetShield, string battleName)
        {
            // These are the fallback prefab IDs, used when the entity has no unit hit effect
            // component.
            var hitEffectID = critical? "damage_critical": "damage_001";

            if (e.hasBattleAttackUnitHitEffect)
            {
                // Picks one entry at random, keyed by battleName, from the critical list or the
                // normal list depending on critical.
                hitEffectID = critical
                    ? Contexts.Meta.RandomService.Element(battleName,
                        e.battleAttackUnitHitEffect.CriEffectPrefabIDs)
                    : Contexts.Meta.RandomService.Element(battleName,
                        e.battleAttackUnitHitEffect.HitEffectPrefabIDs);
            }
            
            // Splash Shield Avoid 를 위해서 필요합니다
            if (hasTargetShield)
            {
                // This overrides every earlier choice. With critical true, the component present
                // and a shielded target, the result is still this shield prefab.
                hitEffectID = "shield_damage_blue_001";
            }

            return hitEffectID;
        }

        public static UnitHitEffectType GetUnitHitEffectTypeFromAttackE(this BattleEntity e)
        {
            var result = UnitHitEffectType.Melee;

            if (e.hasBattleAttackUnitHitEffect)
            {
                result = e.battleAttackUnitHitEffect.HitEffectType;
            }

            return result;
        }
    }
    

}
