/*
 * Resolves the D9 skill in two stages. At cast time it schedules a pushing splash around the
 * owner, grants super armor and creates a return-position marker. It then hands a second attack to
 * the owner's attack sequence and records the point that attack should aim at.
 */
using System.Collections.Generic;
using GameData;
using GameData.JsonObject;
using GameEnums;
using Views.ActiveSkill;
using Views.Effect;

namespace Battle
{
    public class ActiveSkillSystem_D9 : ActiveSkillSystemBase
    {
        /// <summary>
        /// Seconds until the splash at the owner's position lands.
        /// </summary>
        private const float FIRST_ATK_DELAY = 0.866666675f;
        /// <summary>
        /// Delay handed to the owner's attack sequence for the second stage.
        /// </summary>
        private const float SECOND_ATK_DELAY = 1.6f;
        /// <summary>
        /// Length of the super armor status granted to the owner at cast time.
        /// </summary>
        private const float SUPER_ARMOR_DURATION = 4.366666757f;
        
        public ActiveSkillSystem_D9(BattleContext battleContext) : base(battleContext, "D9_SKILL")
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
                var targetUnitE = _battleContext.GetEntityWithId(ownerE.battleTargetInfo.Eid);
                string skillID = ownerE.battleActiveSkillTriggered.SkillID;
                UnitActiveSkill skillData = _gdSkillDic[skillID];
                // valueA_s divided by 100 is the splash bonus, valueB_s is the splash range and
                // valueD_s is the push move time.
                float firstAtkBonus = skillData.valueA_s;
                firstAtkBonus /= 100f;
                var firstAtkRange = skillData.valueB_s;
                var firstAtkPushBreakMoveTime = skillData.valueD_s;

                var ownerAttackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(
                    skillOwnerE.id.Value, AttackSuspendFlag.All);
                var firstAtk = _battleContext.LogicService.CreateSplashAttackEntityByPos(
                    skillOwnerE, ownerAttackGroupE.id.Value, skillOwnerE.position.Value,
                    firstAtkRange, FIRST_ATK_DELAY, AttackMode.Order, 1);
                firstAtk.AddBattleActiveSkillBonus(firstAtkBonus);
                // Hit units are pushed with a fixed value of 100, using the valueD_s move time.
                firstAtk.AddBattleAttackPushUnit(100f, firstAtkPushBreakMoveTime, UnitPushType.MoveUnit);
                _battleContext.LogicService.AddAttackAction(firstAtk, skillData.attackActionA_s);

                _battleContext.LogicService.AddBtlUnitStatusSuperArmor(skillOwnerE, SUPER_ARMOR_DURATION);

                var skillSO = SkinViewEffectSO.GetStatic(skillOwnerE.battleGDUnit.GDUnit.PrefabGroup);
                var returnPosEffectID = skillSO.GetEffectIDForSkin(skillOwnerE.battleGDUnit.GDUnit.ViewID, "RETURN_MARK");
                // The owner is passed in both entity slots, along with the RETURN_MARK skin effect
                // ID for the marker's view.
                _battleContext.LogicService.CreateD9ReturnPositionEntity(skillOwnerE, 
                    skillOwnerE, returnPosEffectID);
                
                skillOwnerE.ReplaceBattleUnitAttackSequence(0, 
                    SECOND_ATK_DELAY, true);
                // Records the stored target ID and an aim point. The point is the target's
                // position when the target exists and is in combat, otherwise the owner's own
                // position, so a lost target does not block the second stage.
                skillOwnerE.ReplaceBattleUnitAttackSequenceD9TargetUnit(ownerE.battleTargetInfo.Eid,
                    targetUnitE != null && _battleContext.LogicService.IsBtlUnitInCombat(targetUnitE) 
                        ? targetUnitE.position.Value 
                        : skillOwnerE.position.Value);

            }
        }
    }
}
