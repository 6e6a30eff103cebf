/*
 * Switches a unit's selected AI when its skill-attack-forbidden flag changes, but only while its
 * cooltime-type skill is triggered. Forbidding returns the unit to its normal AI. Lifting the ban
 * switches it to skill AI and records its current aggro target as the previous normal target. In
 * both cases aggro is unlocked so a new target can be chosen.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Systems
{
    public class AITypeChangeBySkillForbiddenSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;
        
        public AITypeChangeBySkillForbiddenSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitSkillAttackForbidden);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // A collected entity can lose the component before Execute runs, so its presence is
            // checked again here.
            return entity.hasBattleUnitSkillAttackForbidden;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Forbidden: units with no triggered cooltime skill are already on normal AI
                // handling and are left untouched.
                if (entity.battleUnitSkillAttackForbidden.Value)
                {
                    if (_battleContext.LogicService.IsCooltimeTypeSkillTriggered(entity))
                    {
                        entity.ReplaceBattleUnitSelectedGDAI(entity.battleUnitGDAI.NormalAI);
                        
                        _battleContext.LogicService.UnlockAggro(entity);
                    }
                    
                    continue;
                }
                
                // Ban lifted: this does the same switch as AITypeChangeBySkillTriggerSystem, gated
                // on the triggered skill.
                if (_battleContext.LogicService.IsCooltimeTypeSkillTriggered(entity))
                {
                    entity.ReplaceBattleUnitSelectedGDAI(entity.battleUnitGDAI.SkillAI);
                    // The aggro eid is copied before UnlockAggro runs, so the previous normal
                    // target is kept.
                    entity.ReplaceBattleUnitPrevNormalAggroEid(entity.battleUnitAggroEid.Value);
                    
                    _battleContext.LogicService.UnlockAggro(entity);
                }
            }
        }
    }
}
