/*
 * Follows changes to BattleBaseStatAPIgnoreDef by recomputing the final AP ignore-defence stat
 * with CalcFinalAPIgnoreDef. It stores the result with Replace, which raises an update whether or
 * not the final component already existed.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatAPIgnoreDefSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatAPIgnoreDefSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAPIgnoreDef);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // CalcFinalAPIgnoreDef is reached only for entities that still have the base component
            // when the system runs.
            return entity.hasBattleBaseStatAPIgnoreDef;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatAPIgnoreDef(_battleContext.battleLogicService.instance.CalcFinalAPIgnoreDef(entity));
            }
        }
    }
}
