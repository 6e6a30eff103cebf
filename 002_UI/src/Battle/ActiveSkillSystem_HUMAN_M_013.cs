/*
 * Resolves the HUMAN_M_013 skill as a single melee hit on the skill's target through the base
 * class helper. Game data supplies the damage percentage and the status id the helper attaches.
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
    public class ActiveSkillSystem_HUMAN_M_013 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 普通攻擊 X% 傷害

        public ActiveSkillSystem_HUMAN_M_013(BattleContext battleContext) : base(battleContext, "HUMAN_M_013_SKILL")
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

                // The entity is skipped when the owner is missing or the target is out of combat.
                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                // The float division makes a multiplier, so a valueA_s of 130 becomes 1.3.
                var valueA = (float)jsonActiveSkill.valueA_s / 100; // 普通攻擊 X% 傷害
                var attackActionA = jsonActiveSkill.attackActionA_s; // 附加屬性

                // 攻擊類別/判定/傷害飄字特效，全部交由 ProcessSimpleMeleeAttackToOneTargetType()
                ProcessSimpleMeleeAttackToOneTargetType(ownUnitEntity, tgtUnitEntity, valueA, attackActionA);
            }
        }
    }
}
