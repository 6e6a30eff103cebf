/*
 * Resolves the HUMAN_M_NEW_004 skill as an area effect centred on the caster that targets enemies,
 * uses a fixed delay and carries a status from game data. The target is read only to confirm it is
 * still in combat.
 */
using System.Collections.Generic;
using Views;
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
    public class ActiveSkillSystem_HUMAN_M_NEW_004 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 普通攻擊 X% 傷害

        public ActiveSkillSystem_HUMAN_M_NEW_004(BattleContext battleContext) : base(battleContext, "HUMAN_M_NEW_004_SKILL")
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

                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                // valueA_s reaches the area effect unscaled, and this call passes no attack mode.
                var valueA = jsonActiveSkill.valueA_s; // 數值A sroc (int), 普通攻擊 X% 傷害

                // 建立攻擊群組
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.NONE);

                // 建立範圍攻擊
                var skillAtk = _battleContext.LogicService.CreateArealEffectByPos(ownUnitEntity, atkGroupEntity.id.Value, ownUnitEntity.position.Value, EffectTarget.ENEMY, valueA, 0.73333335f);
                // The status is attached to the area effect after the effect is created.
                _battleContext.LogicService.AddAttackAction(skillAtk, jsonActiveSkill.attackActionA_s);
            }
        }
    }
}
