/*
 * Resolves the CARTER skill by scheduling valueA_s pulses around the owner's current position,
 * spaced HEAL_INTERVAL apart. Each pulse pairs an enemy-area attack with a self-area heal, and all
 * pulses share one attack group. The owner also receives a component that holds the time from the
 * first pulse to the last.
 */
using System.Collections.Generic;
using GameData;
using GameData.JsonObject;
using GameEnums;
using Views.ActiveSkill;

namespace Battle
{
    public class ActiveSkillSystem_CARTER : ActiveSkillSystemBase
    {
        private const float HEAL_INTERVAL = 0.6f;

        public ActiveSkillSystem_CARTER(BattleContext battleContext) : base(battleContext, "CARTER_SKILL")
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

                string skillID = ownerE.battleActiveSkillTriggered.SkillID;
                UnitActiveSkill skillData = _gdSkillDic[skillID];
                
                int triggerCntA = (int)skillData.valueA_s;
                var atkBonus = skillData.valueB_s;
                // The heal total from valueC_s is split evenly across the pulses and then divided
                // by 100, so 3000 over 5 pulses gives 6 per pulse.
                var hpBonus = skillData.valueC_s / triggerCntA / 100f;

                // Time from the first pulse to the last: 5 pulses at 0.6 seconds give 4 * 0.6 =
                // 2.4 seconds.
                float skillEffectDuration = (triggerCntA - 1) * HEAL_INTERVAL;

                skillOwnerE.AddBattleUnitCARTERTimerSkillHealEffectDuration(skillEffectDuration);
                var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, 
                    AttackSuspendFlag.All);
                for (var i = 0; i < triggerCntA; i++)
                {
                    // Pulse i fires at i * 0.6 seconds, so the first pulse has no delay and the
                    // last one lands at skillEffectDuration.
                    var delay = i * HEAL_INTERVAL;
                    var atkEntity = _battleContext.LogicService.CreateArealEffectByPos(skillOwnerE, 
                        attackGroupE.id.Value, skillOwnerE.position.Value, EffectTarget.ENEMY, 
                        atkBonus, delay, AttackMode.Order);
                    // The enemy pulse passes valueB_s unchanged as its value and uses
                    // attackActionA_s; the heal pulse below uses attackActionB_s.
                    _battleContext.LogicService.AddAttackAction(atkEntity, skillData.attackActionA_s);
                    
                    // The self pulse shares the delay and attack group with the enemy pulse, so
                    // both fire together. It is flagged as a heal and carries the per-pulse heal
                    // bonus.
                    var hpEntity = _battleContext.LogicService.CreateArealEffectByPos(skillOwnerE, 
                        attackGroupE.id.Value, skillOwnerE.position.Value, EffectTarget.SELF,
                        atkBonus, delay, AttackMode.Order);
                    hpEntity.isBattleHeal = true;
                    hpEntity.AddBattleActiveSkillBonus(hpBonus);
                    _battleContext.LogicService.AddAttackAction(hpEntity, skillData.attackActionB_s);
                }
            }
        }
    }
}
