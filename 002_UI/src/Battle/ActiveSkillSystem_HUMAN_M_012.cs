/*
 * Resolves the HUMAN_M_012 skill as three homing projectiles fired at one target. Each projectile
 * is timed from its own Spine throw event measured against the skill_10 event. All three share one
 * attack group created with the SKILL and SUCCEED suspend flags, and each gets the same bonus of
 * valueA_s / 100. The roles are split across the volley: only the first projectile is the main
 * attack, and only the third carries the status from attackActionA_s.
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


namespace Battle
{
    public class ActiveSkillSystem_HUMAN_M_012 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 對目標單體 X% 傷害
        // 2. attackActionA_s : 數值B sroc (status id), 附加暈眩


        public ActiveSkillSystem_HUMAN_M_012(BattleContext battleContext) : base(battleContext, "HUMAN_M_012_SKILL")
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
                // The owner goes through IsOwnerValid before the skill data is read; the target is
                // checked separately afterwards.
                if (!IsOwnerValid(ownUnitEntity)) continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                // 查找目標
                var tgtUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleTargetInfo.Eid);
                // A target that has left combat skips the whole volley, so neither the group nor
                // any projectile is created.
                if (!_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                // 建立攻擊群組
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.SKILL | AttackSuspendFlag.SUCCEED);

                // Start.
                var valueA = (float)jsonActiveSkill.valueA_s / 100;


                // Throw times are offsets from skill_10. For example, skill_10 at 0.2 s with
                // throws at 0.5, 0.7 and 0.9 s launches the projectiles at 0.3, 0.5 and 0.7 s.
                var spineInfo = ownUnitEntity.battleUnitPropertySpineInfo.Value;
                var skillTime = spineInfo.TryGet(SpineInfo.EventT.ATK, "skill_10").EventTime;
                float skillAtkStartTime1 = spineInfo.TryGet(SpineInfo.EventT.ATK, "human_m_012_throw1").EventTime - skillTime;
                float skillAtkStartTime2 = spineInfo.TryGet(SpineInfo.EventT.ATK, "human_m_012_throw2").EventTime - skillTime;
                float skillAtkStartTime3 = spineInfo.TryGet(SpineInfo.EventT.ATK, "human_m_012_throw3").EventTime - skillTime;
                // One skin projectile effect ID is shared by all three projectiles.
                var projectileEffectPath = SkinViewEffectSO.GetStatic(ownUnitEntity.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(ownUnitEntity.battleGDUnit.GDUnit.ViewID, "SE_SkillThrow");

                // 建立飛行特效
                var atkEntity1 = _battleContext.LogicService.CreateFollowFireAttackEntity(ownUnitEntity, tgtUnitEntity,
                    atkGroupEntity.id.Value, skillAtkStartTime1, AttackMode.NORMAL, 1, true, projectileEffectPath);
                // Each projectile gets the same bonus, so a valueA_s of 80 gives 0.8 per
                // projectile.
                atkEntity1.AddBattleActiveSkillBonus(valueA);
                atkEntity1.isBattleMainAttack = true; // 主要攻擊，初步判定命中才播發附加效果特效+判定

                // 建立攻擊
                var atkEntity2 = _battleContext.LogicService.CreateFollowFireAttackEntity(ownUnitEntity, tgtUnitEntity,
                     atkGroupEntity.id.Value, skillAtkStartTime2, AttackMode.NORMAL, 1, true, projectileEffectPath);

                // The second projectile carries only the bonus: it has no main-attack flag and no
                // status.
                atkEntity2.AddBattleActiveSkillBonus(valueA);

                // 建立飛行特效
                var atkEntity3 = _battleContext.LogicService.CreateFollowFireAttackEntity(ownUnitEntity, tgtUnitEntity,
                     atkGroupEntity.id.Value, skillAtkStartTime3, AttackMode.NORMAL, 1, true, projectileEffectPath);

                atkEntity3.AddBattleActiveSkillBonus(valueA);                
                // The status goes only on the last projectile, while the main-attack flag stays on
                // the first.
                _battleContext.LogicService.AddAttackAction(atkEntity3, jsonActiveSkill.attackActionA_s);
            }
        }
    }
}
