/*
 * Resolves the HUMAN_L_016 skill as an area effect centred on the caster that hits enemies and
 * carries a status id from game data. Each qualifying skill entity yields one attack group with no
 * suspend flags, one areal effect with zero delay, and one attached attack action.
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
    public class ActiveSkillSystem_HUMAN_L_016 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 對目標範圍 X% 傷害
        // 2. attackActionA_s : 數值B sroc (status id), 附加爆破狀態


        public ActiveSkillSystem_HUMAN_L_016(BattleContext battleContext) : base(battleContext, "HUMAN_L_016_SKILL")
        {
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var battleSkillEntity in entities)
            {
                // Only skill entities already flagged as destroyed are handled here; the rest are
                // skipped.
                if (!battleSkillEntity.isBattleDestroyed)
                    continue;

                var ownUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleActiveSkillTriggered.OwnerEID);
                var tgtUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleTargetInfo.Eid);

                // The entity is skipped when the owner is missing or the target has left combat.
                // Past this check the target is not used, since the area is centred on the caster.
                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                // valueA_s is a whole percentage, and the float division turns it into a
                // multiplier: 150 becomes 1.5 and 75 becomes 0.75.
                var valueA = (float)jsonActiveSkill.valueA_s / 100; // 對目標範圍 X% 傷害
                // This status id is read here but attached only after the areal effect entity
                // exists, because the attack action is added to that entity.
                var attackActionA = jsonActiveSkill.attackActionA_s; // 附加爆破狀態


                // 建立攻擊群組
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.NONE);

                // 建立範圍攻擊
                var atkEntity = _battleContext.LogicService.CreateArealEffectByPos(ownUnitEntity, atkGroupEntity.id.Value, ownUnitEntity.position.Value, EffectTarget.ENEMY, valueA, 0, AttackMode.NORMAL);

                // 附加狀態
                _battleContext.LogicService.AddAttackAction(atkEntity, attackActionA);
            }
        }
    }
}
