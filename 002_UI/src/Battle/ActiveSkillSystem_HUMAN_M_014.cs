/*
 * Resolves the HUMAN_M_014 skill as a splash attack centred on the caster. The splash is delayed
 * until the caster's Skill3 Spine event and carries a status from game data. Each qualifying
 * entity gets its own attack group with no suspend flags.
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
    public class ActiveSkillSystem_HUMAN_M_014 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 普通攻擊 X% 傷害


        public ActiveSkillSystem_HUMAN_M_014(BattleContext battleContext) : base(battleContext, "HUMAN_M_014_SKILL")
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

                // The target is used only for this in-combat check, because the splash is centred
                // on the caster.
                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                // Here valueA_s is passed to the splash unscaled, unlike the skills that divide it
                // by 100.
                var valueA = jsonActiveSkill.valueA_s; // 對目標範圍 X% 傷害


                // 建立攻擊群組
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.NONE);

                // 建立攻擊
                var atkEntity = _battleContext.LogicService.CreateSplashAttackEntityByPos(ownUnitEntity,
                    atkGroupEntity.id.Value, ownUnitEntity.position.Value, valueA, 
                    ownUnitEntity.battleUnitPropertySpineInfo.Value.Skill3EventTime, AttackMode.NORMAL, 1, 0, true);
                // The status is attached only after the splash entity exists.
                _battleContext.LogicService.AddAttackAction(atkEntity, jsonActiveSkill.attackActionA_s); // 附加狀態
            }
        }
    }
}
