/*
 * Recomputes the final AD penetration stat each time the base AD penetration component is added or
 * replaced. The new value from CalcFinalADPene is written back with Replace, so systems collecting
 * on the final stat react next.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatADPeneSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatADPeneSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatADPene);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Re-checked because the base component may have been removed after the entity entered
            // the collector.
            return entity.hasBattleBaseStatADPene;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatADPene(_battleContext.battleLogicService.instance.CalcFinalADPene(entity));
            }
        }
    }
}
