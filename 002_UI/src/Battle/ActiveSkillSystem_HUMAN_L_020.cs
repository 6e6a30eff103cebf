/*
 * Resolves the HUMAN_L_020 skill as a single melee hit that exists only to apply a status. The
 * damage multiplier passed to the base class helper is zero, and the returned attack is then
 * flagged as a no-damage attack.
 */
using System.Collections.Generic;
using Views;
using GameEnums;
using DG.Tweening;
using FENVOLIA.Helper;
using GameData.JsonObject;
using GameData;
using ObscuredTypes = CodeStage.AntiCheat.ObscuredTypes;
using Views.Effect;


namespace Battle
{
    public class ActiveSkillSystem_HUMAN_L_020 : ActiveSkillSystemBase
    {
        // variable.
        // 1. attackActionA_s : 數值B sroc (status id)


        public ActiveSkillSystem_HUMAN_L_020(BattleContext battleContext) : base(battleContext, "HUMAN_L_020_SKILL")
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

                // The owner must exist and the target must still be in combat before any attack is
                // created.
                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];
                var attackActionA = jsonActiveSkill.attackActionA_s; // 附加狀態


                // 攻擊類別/判定/傷害飄字特效，全部交由 ProcessSimpleMeleeAttackToOneTargetType()
                var skillAtkforceUp = ProcessSimpleMeleeAttackToOneTargetType(ownUnitEntity, tgtUnitEntity, 0, attackActionA);
                // This flag is set on the attack returned by the helper and is separate from the
                // zero multiplier. Together they leave attackActionA_s as the attack's configured
                // payload.
                skillAtkforceUp.AddBattleNoDamageAttack(true); // 附加屬性
            }
        }
    }
}
