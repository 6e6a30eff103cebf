using System.Collections.Generic;
using Battle.ActiveSkill;
using FFEntitasBase._FFCore;
using GameData;
using GameData.JsonObject;
using GameEnums;
using Views;
using Views.Effect;

namespace Battle
{
    /// <summary>
    /// ERIKA type A: a delayed splash with dispel and area recovery. The debuff is added only when
    /// the owner is on the player faction.
    /// </summary>
    public class ActiveSkillSystem_ERIKA_TYPE_A : ActiveSkillSystem_ERIKA
    {
        public ActiveSkillSystem_ERIKA_TYPE_A(BattleContext battleContext) : base(battleContext, "ERIKA_TYPE_A_SKILL")
        {
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);
            foreach(var ownerE in entities)
            {
                if (!ownerE.isBattleDestroyed) continue;
                var skillOwnerE = _battleContext.GetEntityWithId(ownerE.battleActiveSkillTriggered.OwnerEID);
                if (!IsOwnerValid(skillOwnerE)) continue;
                string skillID = ownerE.battleActiveSkillTriggered.SkillID;
                UnitActiveSkill skillData = _gdSkillDic[skillID];
                float atkBonus = skillData.valueA_s;
                atkBonus /= 100f;
                // valueB_s is passed straight through as the dispel ID set.
                var dispelIDArr = skillData.valueB_s;
                var arealHp = skillData.valueC_s;
                var arealBuffTime = skillData.valueD_s;
                var arealBuffDmgRatio = skillData.valueE_s;
                var range = skillData.valueF_s;

                // *此技能的殘留效果在到技能結束後才生效，在技能結束前至少保持不可被選取
                _battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent(skillOwnerE, 
                    CLEAN_EFF_TIME - DUST_EFF_TIME);

                var effectGroupData = Contexts.Meta.ViewConstantService.GenerateEffectGroupData(
                    skillOwnerE.battleGDUnit.GDUnit, gdEffectGroupIndex: 0);
                // Y comes either from the owner's ground position or from the spawner line,
                // depending on the effect group's base type.
                var effSkillTargetPos = new System.Numerics.Vector2(skillOwnerE.position.Value.X,
                    effectGroupData.yPosBaseType == EffectPosBaseType.GroundDisplay ? 
                        skillOwnerE.position.Value.Y : 
                        Contexts.Meta.ViewConstantService.GetSpawnerYPos(_battleContext));
                
                var playerAttackGroupE =
                    _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.None);
                
                // Damage lands at CLEAN_EFF_TIME so it coincides with the clean effect.
                var damageE = _battleContext.LogicService.CreateSplashAttackEntityByPos(
                    skillOwnerE, playerAttackGroupE.id.Value, effSkillTargetPos, range, 
                    CLEAN_EFF_TIME, AttackMode.Order);
                damageE.AddBattleActiveSkillBonus(atkBonus);
                damageE.ReplaceBattleAttackUnitHitEffect(
                    new List<string> {"damage_001", "damage_002"}, 
                    new List<string> {"damage_critical"}, UnitHitEffectType.Circle);
                damageE.AddBattleAttackDispel(dispelIDArr);

                // 對玩家方給 DEBUFF!
                if (skillOwnerE.battleGDUnit.GDUnit.Faction == Faction.Player)
                {
                    _battleContext.LogicService.AppendActiveEffects(damageE, 
                        skillOwnerE, EFF_SET_A, new List<ActiveEffectOverride>()
                        {
                            new() { NewDuration = arealBuffTime, NewValuePct = arealBuffDmgRatio},
                        });
                }

                // The recovery shares the attack group, position, range and timing with the
                // damage.
                var recoveryE = _battleContext.LogicService.CreateArealEffectByPos(
                    skillOwnerE, playerAttackGroupE.id.Value, effSkillTargetPos, 
                    EffectTarget.ENEMY, range,
                    CLEAN_EFF_TIME, AttackMode.Order);
                recoveryE.AddBattleAttackRecovery(arealHp);

                ShowEffect(effectGroupData, effSkillTargetPos, skillOwnerE);
            }
            
        }
    }
}
