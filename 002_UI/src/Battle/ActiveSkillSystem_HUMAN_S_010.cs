/*
 * Resolves the HUMAN_S_010 skill as one curved projectile, with a skin-specific visual, thrown at
 * the target and timed from the caster's Skill4 event. The attack group uses the SKILL and SUCCEED
 * suspend flags. The attack gets valueA_s / 100 as its skill bonus, and the status from
 * attackActionA_s is attached last.
 */
using System.Collections.Generic;
using Views;
using Views.ActiveSkill;
using GameEnums;
using DG.Tweening;
using FENVOLIA.Helper;
using Battle.View;
using GameData.JsonObject;


namespace Battle
{
    public class ActiveSkillSystem_HUMAN_S_010 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 普通攻擊 X% 傷害


        private const float HEAL_DELAY = 0.33333334f;

        public ActiveSkillSystem_HUMAN_S_010(BattleContext battleContext) : base(battleContext, "HUMAN_S_010_SKILL")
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

                // The entity is skipped when the owner is missing or the target is out of combat,
                // and no group is created in that case.
                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                // 建立攻擊群組
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.SKILL | AttackSuspendFlag.SUCCEED);
                // Start.

                var skillID           = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill   = _gdSkillDic[skillID];
                var spineInfo         = ownUnitEntity.battleUnitPropertySpineInfo.Value;
                // The throw is measured from this Spine property. For example, Skill4 at 0.2 s and
                // the throw at 0.55 s release the projectile 0.35 s into the skill.
                var skillTime         = spineInfo.Skill4EventTime;
                float skillAtkStartTime = spineInfo.TryGet(SpineInfo.EventT.ATK, "human_s_010_throw").EventTime - skillTime;
                // The projectile visual is looked up from the caster's skin under the
                // SE_SkillThrow key.
                var projectileEffectPath = SkinViewEffectSO.GetStatic(ownUnitEntity.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(ownUnitEntity.battleGDUnit.GDUnit.ViewID, "SE_SkillThrow");
                // 建立攻擊
                var attackEntity = _battleContext.LogicService.CreateCurveFireAttackEntityWithCustomProjectile(ownUnitEntity,
                    tgtUnitEntity,
                    atkGroupEntity.id.Value,
                    skillAtkStartTime,
                    AttackMode.NORMAL,
                    projectileEffectPath,
                    1, true);

                // The percentage becomes a multiplier, so a valueA_s of 90 gives 0.9.
                var atk = (float)jsonActiveSkill.valueA_s / 100;
                attackEntity.AddBattleActiveSkillBonus(atk);

                // The status is attached after the bonus is set on the same attack entity.
                _battleContext.LogicService.AddAttackAction(attackEntity, jsonActiveSkill.attackActionA_s);
            }
        }
    }
}
