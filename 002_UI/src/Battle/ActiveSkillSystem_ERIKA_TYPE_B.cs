using System.Collections.Generic;
using Battle.ActiveSkill;
using FFEntitasBase._FFCore;
using GameData;
using GameData.JsonObject;
using GameEnums;
using Views.Effect;

namespace Battle
{
    /// <summary>
    /// ERIKA type B: like type A, but the buff set is always applied and both entities carry dispel
    /// and recovery.
    /// </summary>
    public class ActiveSkillSystem_ERIKA_TYPE_B : ActiveSkillSystem_ERIKA
    {
        public ActiveSkillSystem_ERIKA_TYPE_B(BattleContext battleContext) : base(battleContext, "ERIKA_TYPE_B_SKILL")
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
                var effSkillTargetPos = new System.Numerics.Vector2(skillOwnerE.position.Value.X,
                    effectGroupData.yPosBaseType == EffectPosBaseType.GroundDisplay ? 
                        skillOwnerE.position.Value.Y : 
                        Contexts.Meta.ViewConstantService.GetSpawnerYPos(_battleContext));
                
                var playerAttackGroupE =
                    _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.None);
                
                var damageE = _battleContext.LogicService.CreateSplashAttackEntityByPos(
                    skillOwnerE, playerAttackGroupE.id.Value, effSkillTargetPos, range, 
                    CLEAN_EFF_TIME, AttackMode.Order);
                damageE.AddBattleActiveSkillBonus(atkBonus);
                damageE.ReplaceBattleAttackUnitHitEffect(
                    new List<string> {"damage_001", "damage_002"}, 
                    new List<string> {"damage_critical"}, UnitHitEffectType.Circle);
                damageE.AddBattleAttackDispel(dispelIDArr);
                // In type B the damage entity also carries the recovery.
                damageE.AddBattleAttackRecovery(arealHp);

                var recoveryE = _battleContext.LogicService.CreateArealEffectByPos(
                    skillOwnerE, playerAttackGroupE.id.Value, effSkillTargetPos, 
                    EffectTarget.ENEMY,
                    range, CLEAN_EFF_TIME, AttackMode.Order);
                // The recovery entity repeats the dispel, so both entities dispel at
                // CLEAN_EFF_TIME.
                recoveryE.AddBattleAttackDispel(dispelIDArr);
                recoveryE.AddBattleAttackRecovery(arealHp);

                // EFF_SET_B is attached regardless of the owner's faction.
                _battleContext.LogicService.AppendActiveEffects(recoveryE, 
                    skillOwnerE, EFF_SET_B, new List<ActiveEffectOverride>()
                    {
                        new() { NewDuration = arealBuffTime, NewValuePct = arealBuffDmgRatio},
                    });
                
                ShowEffect(effectGroupData, effSkillTargetPos, skillOwnerE);
            }
            
        }
        
    }
}
