/*
 * Follows changes to BattleBaseStatADIgnoreDef by recomputing the final AD ignore-defence stat
 * with CalcFinalADIgnoreDef. It stores the result with Replace, which raises an update whether or
 * not the final component already existed.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatADIgnoreDefSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatADIgnoreDefSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatADIgnoreDef);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // CalcFinalADIgnoreDef is called only for entities that still carry the base component
            // when this system runs.
            return entity.hasBattleBaseStatADIgnoreDef;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatADIgnoreDef(_battleContext.battleLogicService.instance.CalcFinalADIgnoreDef(entity));
            }
        }
    }
}
