/*
 * Recomputes the final AP penetration stat each time the base AP penetration component is added or
 * replaced. CalcFinalAPPene's result is written back with Replace, so systems collecting on the
 * final stat react next.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatAPPeneSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatAPPeneSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAPPene);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Re-checked because the base component may have been removed after the entity was
            // collected.
            return entity.hasBattleBaseStatAPPene;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatAPPene(_battleContext.battleLogicService.instance.CalcFinalAPPene(entity));
            }
        }
    }
}
