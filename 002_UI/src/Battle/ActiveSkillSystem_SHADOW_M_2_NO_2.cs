/*
 * Resolves a single-hit shadow skill that lands a splash attack and applies a debuff. It runs once
 * the skill's trigger entity has been marked destroyed and reads five skill-table values. The hit
 * is timed to an event in the caster's animation. It carries an effect set whose duration and
 * value are overridden from the table. Afterwards the caster's attack sequence is reset using the
 * same delay.
 */
using System.Collections.Generic;
using Battle.ActiveSkill;
using Entitas;

namespace Battle
{
    public class ActiveSkillSystem_SHADOW_M_2_NO_2 : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_SHADOW_M_2_NO_2(BattleContext battleContext) : base(battleContext, "SHADOW_M_2_NO_2_SKILL") { }

        /// <summary>
        /// Effect set appended to the attack. Its duration and percent come from valueD_s and
        /// valueE_s.
        /// </summary>
        private readonly string EFF_SET_ID = "HC_SHADOW_M_2_NO_2_SKILL_DEBUFF";

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var e in entities)
            {
                if (e.isBattleDestroyed)
                {
                    var owner = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);
                    var target = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

                    if (owner == null || !_battleContext.LogicService.IsBtlUnitInCombat(target))
                        continue;


                    string skillId = e.battleActiveSkillTriggered.SkillID;

                    var attack = _gdSkillDic[skillId].valueA_s;
                    var skillSplashPenRatio = _gdSkillDic[skillId].valueB_s;
                    // Stored as a percent, so 120 becomes a 1.2 bonus.
                    float atkBonus = (float)_gdSkillDic[skillId].valueC_s / 100f;
                    var buffDur = _gdSkillDic[skillId].valueD_s;
                    var buffLostFinalAtk = _gdSkillDic[skillId].valueE_s;

                    // The hit delay is the event time of this spine attack-effect event, so the
                    // damage lines up with the skill animation.
                    float atkDelay = owner.battleUnitPropertySpineInfo.Value.TryGet(Views.SpineInfo.EventT.ATTACK_EFFECT, "EC_VICE_skill_2_atk_delay").EventTime;

                    var battleAtkGroup = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value, AttackSuspendFlag.None);
                    // A single target is passed, with the splash penetration ratio from valueB_s,
                    // in skill mode rather than normal attack mode.
                    var attackEntity = _battleContext.LogicService
                            .CreateSplashAttackEntityByTarget(owner, target, battleAtkGroup.id.Value, attack, atkDelay,
                                GameEnums.AttackMode.SKILL, isPenetrated: false, 1, skillSplashPenRatio);



                    attackEntity.AddBattleActiveSkillBonus(atkBonus);

                    // Overrides the effect set's duration with valueD_s and its percent value with
                    // valueE_s.
                    _battleContext.LogicService.AppendActiveEffects(attackEntity, owner, EFF_SET_ID, new List<ActiveEffectOverride> {new ActiveEffectOverride { NewDuration = buffDur, NewValuePct = buffLostFinalAtk}});

                    // Resets the caster's attack sequence using the same delay as the hit.
                    owner.ReplaceBattleUnitAttackSequence(0, atkDelay, true);
                    
                }
            }
        }
    }
}
