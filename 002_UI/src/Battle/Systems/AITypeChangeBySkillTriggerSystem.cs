/*
 * Switches a unit to its skill AI each time its active skill cooldown is set to zero or below.
 * Before unlocking aggro, it records the current aggro target as the previous normal target, so a
 * skill target can then be selected.
 */
using System.Collections.Generic;
using Entitas;
namespace Battle.Systems
{
    public class AITypeChangeBySkillTriggerSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;
        
        public AITypeChangeBySkillTriggerSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleActiveSkillCooltime);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Cooldown ticks above zero are collected but rejected. Example: 0.2 then 0.1 does
            // nothing, and -0.02 triggers the switch.
            return entity.hasBattleActiveSkillCooltime 
                && entity.battleActiveSkillCooltime.Value <= 0f;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleUnitSelectedGDAI(entity.battleUnitGDAI.SkillAI);
                // This must come before UnlockAggro, which would otherwise clear the eid being
                // saved.
                entity.ReplaceBattleUnitPrevNormalAggroEid(entity.battleUnitAggroEid.Value);
                
                _battleContext.LogicService.UnlockAggro(entity);
            }
        }
    }
}
