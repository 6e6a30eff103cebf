/*
 * Releases a unit's aggro lock when its hit-count aggro-change counter is set to exactly zero.
 */
using System.Collections.Generic;
using Entitas;
namespace Battle.Systems
{
    public class AggroChangeByHitCountSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;
        
        public AggroChangeByHitCountSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitAIAggroChangeHitCount);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Only an exact zero triggers; a counter set to a negative value is not collected for
            // unlocking.
            return entity.hasBattleUnitAIAggroChangeHitCount 
                && entity.battleUnitAIAggroChangeHitCount.Value == 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Unlocking lets later aggro selection choose a new target for this unit.
                _battleContext.LogicService.UnlockAggro(entity);
            }
        }
    }
}
