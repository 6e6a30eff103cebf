/*
 * Applies one damage-over-time tick when a DOT entity's duration counter reaches zero or below.
 * The target is found by OwnerEID, and if it is missing or out of combat nothing happens.
 * Otherwise the DOT value is split into AD and AP parts by their rates and scaled for boss or
 * elite targets on HP-based DOTs. Both parts then go through the damage calculations with the
 * DOT's own defence, penetration and amplification values, and the result is sent as a damage
 * proxy.
 */
using Entitas;
using GameData;
using GameData.JsonObject;
using System.Collections.Generic;
using UnityEngine;
using Utilities;

namespace Battle
{
    public class ActiveSkillDotDmgTriggerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        public ActiveSkillDotDmgTriggerSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // The damage, heal and buff-removal DOT systems all collect on this component, each
            // with its own collector. Filter picks out the DOT kind this system handles.
            return context.CreateCollector(BattleMatcher.BattleActiveSkillDotDuration);
        }
        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillDotDamage && 
                entity.hasBattleActiveSkillDotDuration && 
                entity.battleActiveSkillDotDuration.Value <= 0;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                //sourceEntity 없어도 처리
                var targetEntity = _battleContext.GetEntityWithId(entity.battleActiveSkillDotDamage.OwnerEID);
                // If the owner is gone or out of combat, the counter is not advanced and stays at
                // or below zero.
                if (targetEntity != null && _battleContext.LogicService.IsBtlUnitInCombat(targetEntity))
                {
                    long rawDamageAD = FFInteger.FloorToLong(entity.battleActiveSkillDotDamage.DotValue * entity.battleActiveSkillDotDamage.ADRate);
                    long rawDamageAP = FFInteger.FloorToLong(entity.battleActiveSkillDotDamage.DotValue * entity.battleActiveSkillDotDamage.APRate);

                    // 보스 몬스터
                    if (entity.battleActiveSkillDotDamage.IsHPBaseDot && targetEntity.battleGDUnit.GDUnit.IsMonTypeBossOrElite())
                    {
                        var dotSkillEffect = Contexts.GameData.Get<UnitActiveSkillEffect>(entity.battleActiveSkillDotDamage.EffectID);
                        // The boss/elite multiplier grows with value_s and is capped. With value_s
                        // 3, a step constant of 0.5 and a cap of 1.5, the sum 1 + 2 × 0.5 = 2 is
                        // clamped to 1.5, so a raw part of 100 becomes 150.
                        float adjMulti = System.Math.Min(Contexts.GetConstant<float>("DOT_DMG_HP_BOSS_ELITE_MAX_VALUE"), 1.0f + ((float)dotSkillEffect.value_s - 1.0f) * Contexts.GetConstant<float>("DOT_DMG_HP_BOSS_ELITE_VALUE"));
                        rawDamageAD = FFInteger.FloorToLong(rawDamageAD * adjMulti);
                        rawDamageAP = FFInteger.FloorToLong(rawDamageAP * adjMulti);
                    }

                    long damage = _battleContext.LogicService.CalcFinalAttackDamage(targetEntity, rawDamageAD, 1, false, 
                        entity.battleActiveSkillDotDamage.ADIgnoreDef, entity.battleActiveSkillDotDamage.ADPene, entity.battleActiveSkillDotDamage.ADAmp);
                    long abDamage = _battleContext.LogicService.CalcFinalAbilityPower(targetEntity, rawDamageAP, 1, false, 
                        entity.battleActiveSkillDotDamage.APIgnoreDef, entity.battleActiveSkillDotDamage.APPene, entity.battleActiveSkillDotDamage.APAmp);
                    _battleContext.LogicService.CreateBattleProxyDamage(damage, abDamage, entity.battleActiveSkillDotDamage.AttackerUnitID, entity.battleActiveSkillDotDamage.AttackerUnitTeam, entity.battleActiveSkillDotDamage.OwnerEID, false);
                    // The field is changed in place rather than through Replace, so this write
                    // raises no collector event of its own.
                    entity.battleActiveSkillDotDuration.Value += Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL");
                }
            }
        }
    }
}
