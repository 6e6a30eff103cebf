/*
 * Carries a chain skill on to its next hop. When a chain attack's pre-attack delay reaches zero
 * with more than one hit left, it spawns a new melee attack on the next target still in combat.
 * The target list is trimmed of its head and of units out of combat. That list and a count lowered
 * by one ride on the new attack, so each hop passes the chain state forward until CountLeft
 * reaches one. Damage bonus is the first active skill's valueA as a percentage.
 */
using System;
using System.Collections.Generic;
using Entitas;
using System.Linq;
using GameData.JsonObject;
using Views.ActiveSkill;

namespace Battle.Hannah
{
    public class HANNAHChainAttackSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;
        
        public HANNAHChainAttackSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Entities without chain data are ignored. A CountLeft of 1 or less means the current
            // hop is the last. Example: 3 gives a next attack with 2, which gives one with 1,
            // which stops.
            if (!entity.hasBattleUnitHANNAHTypeASkillAttack)
                return false;
            
            if (entity.battleUnitHANNAHTypeASkillAttack.CountLeft <= 1)
                return false;
            
            // Continues only once the delay has counted down to zero or below.
            if (entity.battleTimerPreAtkDelay.Value > 0f)
                return false;

            return true;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                // If the original attacker is no longer in combat, the chain ends here.
                var attackerEntity = _battleContext.GetEntityWithId(entity.battleAttackerInfo.Eid);
                if (!_battleContext.LogicService.IsBtlUnitInCombat(attackerEntity))
                    continue;

                var countLeft = entity.battleUnitHANNAHTypeASkillAttack.CountLeft;
                var targetList = entity.battleUnitHANNAHTypeASkillTargetList.UnitEids;

                // targetList refers to the component's own list, so RemoveAt changes it in place.
                // Example: [A,B,C] becomes [B,C], while a lone [A] is kept so A can be hit again.
                if (targetList.Count > 1)
                    targetList.RemoveAt(0);

                // Where and ToList build a new list, so dropping out-of-combat units does not
                // further change the component's list.
                targetList = targetList
                    .Where(eid => _battleContext.LogicService.IsBtlUnitInCombat(_battleContext.GetEntityWithId(eid)))
                    .ToList();

                if (!targetList.Any())
                    continue;

                // Every remaining eid passed the combat filter just above, so this normally yields
                // the first entry of the trimmed list.
                var targetEntity = targetList
                    .Select(targetEid => _battleContext.GetEntityWithId(targetEid))
                    .FirstOrDefault(targetE => _battleContext.LogicService.IsBtlUnitInCombat(targetE));

                //get to target audio id
                string hitAudioStreamID = SkinViewEffectSO
                    .GetStatic(attackerEntity.battleGDUnit.GDUnit.PrefabGroup)
                    .GetEffectIDForSkin(attackerEntity.battleGDUnit.GDUnit.ViewID, "SKILL_HIT");
                
                // The same sound id fills both sound lists passed to the hit effect.
                var hitAudio = new List<string> {hitAudioStreamID};
                
                if (targetEntity == null)
                    continue;

                UnitActiveSkill gdActiveSkill = Contexts.GameData
                    .Get<UnitActiveSkill>(entity.battleAttackerInfo.currentActiveSkillIDs[0]);
                
                // Example: a valueA_s of 150 gives a bonus of 1.5.
                float atkPowerPercent = gdActiveSkill.valueA_s / 100f;

                // Each hop gets a fresh attack group owned by the original attacker.
                var attackGroupEntity = _battleContext.LogicService
                    .CreateAttackGroupEntity(entity.battleAttackerInfo.Eid);
                
                var attackEntity = _battleContext.LogicService.CreateMeleeAttackEntity(
                    attackerEntity, targetEntity, attackGroupEntity.id.Value);
                
                attackEntity.AddBattleActiveSkillBonus(atkPowerPercent);
                // Because the chain data rides on the new attack, this system picks it up again
                // when that attack's own delay expires.
                attackEntity.AddBattleUnitHANNAHTypeASkillAttack(countLeft - 1);
                attackEntity.AddBattleUnitHANNAHTypeASkillTargetList(targetList);
                attackEntity.AddBattleAttackUnitHitEffect(hitAudio, hitAudio, UnitHitEffectType.Single);
            }
        }
    }
}
