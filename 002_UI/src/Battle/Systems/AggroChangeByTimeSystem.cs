/*
 * Releases a unit's aggro lock when its aggro-change timer is replaced with a value at or below
 * zero. TimerAggroChangeByTimeSystem produces those replaces as it counts the timer down.
 */
using System.Collections.Generic;
using Entitas;
namespace Battle.Systems
{
    public class AggroChangeByTimeSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;
        
        public AggroChangeByTimeSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitAIAggroChangeTime);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Example: the timer goes 0.02 minus a 0.05 delta to -0.03 and triggers once. The
            // countdown then stops touching it, so no repeat trigger follows.
            return entity.hasBattleUnitAIAggroChangeTime 
                && entity.battleUnitAIAggroChangeTime.Value <= 0f;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                _battleContext.LogicService.UnlockAggro(entity);
            }
        }
    }
}
