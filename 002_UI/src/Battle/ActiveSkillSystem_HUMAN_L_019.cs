/*
 * Resolves the HUMAN_L_019 skill. The caster becomes untargetable to opponents, strikes the target
 * once when that window ends, and is teleported to the target's position after a delay. Every
 * timing comes from Spine animation events on the caster, so editing the animation moves the hit,
 * the untargetable window and the teleport together. The status from game data is attached to the
 * returned melee attack instead of being passed through the helper.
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
    public class ActiveSkillSystem_HUMAN_L_019 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 普通攻擊 X% 傷害


        public ActiveSkillSystem_HUMAN_L_019(BattleContext battleContext) : base(battleContext, "HUMAN_L_019_SKILL")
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

                // 隱匿/攻擊時間計算，計算隱匿時間 = (戰技前搖結束進入隱匿時間 + 戰技前搖結束到攻擊時間)
                float skill6_1 = ownUnitEntity.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.ATK, "skill_6_1").EventTime;
                float end = ownUnitEntity.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.ATK, "human_l_019_skill_6_1_end").EventTime;
                float atk = ownUnitEntity.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.ATK, "human_l_019_skill_6_2_melee_hit").EventTime;
                // Worked example: skill_6_1 at 0.5 s, the end event at 0.8 s and the hit event at
                // 0.3 s give 0.8 + 0.3 − 0.5 = 0.6 s. That value is used both as the untargetable
                // duration and as the hit's pre-delay below.
                float nonTargetTime = end + atk - skill6_1;

                // 成為隱匿目標狀態
                _battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent(ownUnitEntity, nonTargetTime);

                // 攻擊類別/判定/傷害飄字特效，全部交由 ProcessSimpleMeleeAttackToOneTargetType()
                var valueA = (float)jsonActiveSkill.valueA_s / 100; // 普通攻擊 X% 傷害
                // The helper gets null for the status and uses ranged hit effects. The status is
                // added afterwards on the attack entity the helper returns.
                var skillAtkforceUp = ProcessSimpleMeleeAttackToOneTargetType(ownUnitEntity, tgtUnitEntity, valueA, null, preDelay: nonTargetTime, unitHitEffectType: UnitHitEffectType.Ranged);
               

                // 附加屬性
                _battleContext.LogicService.AddAttackAction(skillAtkforceUp, jsonActiveSkill.attackActionA_s);


                // 傳送
                float delayTeleportTime = ownUnitEntity.battleUnitPropertySpineInfo.Value.TryGet(SpineInfo.EventT.ATK, "human_l_019_skill_6_teleport_delay").EventTime;
                // The destination is the target's position as read in this pass, and the teleport
                // fires after the delay taken from the teleport_delay Spine event.
                ownUnitEntity.ReplaceBattleUnitTeleporter(delayTeleportTime, tgtUnitEntity.position.Value);

            }
        }
    }
}
