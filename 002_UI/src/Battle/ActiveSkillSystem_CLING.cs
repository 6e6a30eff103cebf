using System.Collections.Generic;
using FFEntitasBase._FFCore;
using GameData;
using GameData.JsonObject;
using GameEnums;
using Views.ActiveSkill;
using static Views.SpineInfo;

namespace Battle
{
    /// <summary>
    /// Active skill that makes two follow-fire hits on the triggered target, each shown with its
    /// own clock-hands effect.
    /// </summary>
    public class ActiveSkillSystem_CLING : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_CLING(BattleContext battleContext) : base(battleContext, "CLING_SKILL")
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
                // The target comes from the trigger entity. If it is no longer in combat, the
                // whole skill is skipped.
                var enemyUnitE = _battleContext.GetEntityWithId(ownerE.battleTargetInfo.Eid);
                if(!_battleContext.LogicService.IsBtlUnitInCombat(enemyUnitE)) continue;
                
                var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(
                    skillOwnerE.id.Value, AttackSuspendFlag.All);
                
                var atkBonusA = skillData.valueA_s;
                atkBonusA /= 100f; //"3000" to 30.00% 
                var atkBonusB = skillData.valueB_s;
                atkBonusB /= 100f; //"3000" to 30.00% 
                
                var skillSO = SkinViewEffectSO.GetStatic(skillOwnerE.battleGDUnit.GDUnit.PrefabGroup);
                var firstAtk = _battleContext.LogicService.CreateFollowFireAttackEntity(skillOwnerE, enemyUnitE,
                    attackGroupE.id.Value, 0, AttackMode.Order, 1, true, 
                    skillSO.GetEffectIDForSkin(skillOwnerE.battleGDUnit.GDUnit.ViewID, "CLOCK_HANDS_1"));
                firstAtk.AddBattleActiveSkillBonus(atkBonusA);
                // The first hit fires immediately with bonus A and attack action B.
                _battleContext.LogicService.AddAttackAction(firstAtk, skillData.attackActionB_s);

                // The second hit waits for the Spine gap between "skill_1" and "skill_atk_2" so it
                // matches the animation. For example, 1.2 s minus 0.4 s gives 0.8 s.
                var contractTime = skillOwnerE.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.Folder, "skill_atk_2").EventTime
                                   - skillOwnerE.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.Folder, "skill_1").EventTime;
                var secondAtk = _battleContext.LogicService.CreateFollowFireAttackEntity(skillOwnerE, enemyUnitE,
                    attackGroupE.id.Value, contractTime, AttackMode.Order, 1, true, 
                    skillSO.GetEffectIDForSkin(skillOwnerE.battleGDUnit.GDUnit.ViewID, "CLOCK_HANDS_2"));
                // The second hit uses bonus B and attack action A.
                secondAtk.AddBattleActiveSkillBonus(atkBonusB);
                _battleContext.LogicService.AddAttackAction(secondAtk, skillData.attackActionA_s);

            }
        }
    }
}
