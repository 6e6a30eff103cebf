/*
 * Turns a finished CLAY_DOLL_4_EVOL_NO_2 skill cast into a rapid melee combo. For each destroyed
 * skill entity whose owner exists and whose target is still in combat, it reads the skill's damage
 * percentage and opens one attack group that stops the owner from moving. It then schedules one
 * melee stun attack per entry in ATK_DELAYS against that one target. Every hit shares the same
 * damage bonus and hit VFX.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using Views.ActiveSkill;

namespace Battle
{
    public class ActiveSkillSystem_CLAY_DOLL_4_EVOL_NO_2 : ActiveSkillSystemBase
    {
        private const float PRE_SKILL_DELAY_FRAME = 27f;

        /// <summary>
        /// Hit times in seconds after the attack is created, evenly spaced 0.1333 s apart: eight
        /// hits running from 0 to about 0.933 s. The array length sets how many hits the combo has.
        /// </summary>
        private float[] ATK_DELAYS = new float[]
        {
            0,
            0.13333334f,
            0.26666668f,
            0.4f,
            0.53333336f,
            0.6666667f,
            0.8f,
            0.93333334f
        };

        public ActiveSkillSystem_CLAY_DOLL_4_EVOL_NO_2(BattleContext battleContext)
            : base(battleContext, "CLAY_DOLL_4_EVOL_NO_2_SKILL") { }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var battleE in entities)
                if (battleE.isBattleDestroyed)
                {
                    var ownerE = _battleContext.GetEntityWithId(battleE.battleActiveSkillTriggered.OwnerEID);
                    var targetE = _battleContext.GetEntityWithId(battleE.battleTargetInfo.Eid);
                    if (ownerE != null && _battleContext.LogicService.IsBtlUnitInCombat(targetE))
                    {
                        var skillID = battleE.battleActiveSkillTriggered.SkillID;

                        var gdSkill = _gdSkillDic[skillID];
                        // valueA_s is a percentage, so 150 becomes a 1.5 damage multiplier on
                        // every hit.
                        var damageScaleRatio = gdSkill.valueA_s / 100f;

                        var attackGroupE = _battleContext.LogicService
                            .CreateAttackGroupEntity(ownerE.id.Value, AttackSuspendFlag.DisableMove);
                        var atkDelays = ATK_DELAYS;

                        // cnt is captured once and passed as atkMaxCnt to each hit, so all eight
                        // attacks carry the combo's total size of 8.
                        for (int cnt = atkDelays.Length, i = 0; i < cnt; i++)
                        {
                            var atkE = _battleContext.LogicService.CreateMeleeAttackEntity(ownerE, targetE,
                                attackGroupE.id.Value, atkDelays[i], attackMode: GameEnums.AttackMode.AtkStun,
                                atkMaxCnt: cnt);
                            atkE.AddBattleActiveSkillBonus(damageScaleRatio);
                            atkE.ReplaceBattleAttackUnitHitEffect(new List<string> {
                                    "damage_001",
                                    "damage_002"},
                                new List<string> {
                                    "damage_001",
                                    "damage_002",},
                                UnitHitEffectType.VFXAmongTypes); //Vfx
                            // Only the first scheduled hit, at delay 0, is marked as the main
                            // attack; the other seven are follow-ups in the same group.
                            if (i == 0)
                                atkE.isBattleMainAttack = true;
                        }
                    }
                }
        }
    }
}
