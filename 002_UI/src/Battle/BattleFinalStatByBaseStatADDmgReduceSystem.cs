/*
 * Recalculates the final AD damage-reduction stat whenever BattleBaseStatADDmgReduce is added or
 * replaced. The value comes from CalcFinalADDmgReduce and is written with Replace so later
 * reactive systems see the change.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatADDmgReduceSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatADDmgReduceSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatADDmgReduce);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // An entity whose base component was removed between collection and execution is
            // skipped here.
            return entity.hasBattleBaseStatADDmgReduce;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatADDmgReduce(_battleContext.battleLogicService.instance.CalcFinalADDmgReduce(entity));
            }
        }
    }
}
