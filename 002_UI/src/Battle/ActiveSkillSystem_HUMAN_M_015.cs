/*
 * Resolves the HUMAN_M_015 skill as one homing projectile from the caster to the target, marked as
 * the main attack and carrying a status. Its launch delay is the gap between the human_m_015_throw
 * and skill_11 Spine events. No skill damage bonus is added, so game data contributes only
 * attackActionA_s.
 */
using System.Collections.Generic;
using Views;
using Views.ActiveSkill;
using GameEnums;
using DG.Tweening;
using FENVOLIA.Helper;
using Battle.View;
using GameData.JsonObject;
using GameData;
using ObscuredTypes = CodeStage.AntiCheat.ObscuredTypes;
using Views.Effect;


namespace Battle
{
    public class ActiveSkillSystem_HUMAN_M_015 : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_HUMAN_M_015(BattleContext battleContext) : base(battleContext, "HUMAN_M_015_SKILL")
        {
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var battleSkillEntity in entities)
            {
                // Only skill entities already flagged as destroyed are resolved here.
                if (!battleSkillEntity.isBattleDestroyed)
                    continue;

                var ownUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleActiveSkillTriggered.OwnerEID);
                var tgtUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleTargetInfo.Eid);

                // The entity is skipped if the owner is missing or the target is no longer in
                // combat.
                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                var spineInfo = ownUnitEntity.battleUnitPropertySpineInfo.Value;
                var skillTime   = spineInfo.TryGet(SpineInfo.EventT.ATK, "skill_11").EventTime;
                // For example, skill_11 at 0.1 s and the throw event at 0.45 s give a launch delay
                // of 0.35 s.
                float skillAtkStartTime = spineInfo.TryGet(SpineInfo.EventT.ATK, "human_m_015_throw").EventTime - skillTime;
                // The projectile's visual is taken from the caster's skin under the SE_SkillThrow
                // key.
                var projectileEffectPath = SkinViewEffectSO.GetStatic(ownUnitEntity.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(ownUnitEntity.battleGDUnit.GDUnit.ViewID, "SE_SkillThrow");

                // 建立攻擊群組
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.NONE);

                // 建立攻擊
                var attackEntity = _battleContext.LogicService.CreateFollowFireAttackEntity(ownUnitEntity, tgtUnitEntity, atkGroupEntity.id.Value, skillAtkStartTime, AttackMode.NORMAL, 1, true, projectileEffectPath);
                attackEntity.isBattleMainAttack = true; // 主要攻擊，初步判定命中才播發附加效果特效+判定
                _battleContext.LogicService.AddAttackAction(attackEntity, jsonActiveSkill.attackActionA_s); // 附加屬性
            }
        }
    }
}
