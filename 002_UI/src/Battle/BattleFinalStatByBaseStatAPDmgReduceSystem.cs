/*
 * Recalculates the final AP damage-reduction stat whenever BattleBaseStatAPDmgReduce is added or
 * replaced. The value from CalcFinalAPDmgReduce is stored with Replace so the change is visible to
 * other reactive systems.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatAPDmgReduceSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatAPDmgReduceSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAPDmgReduce);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // An entity collected earlier but no longer carrying the base component is dropped
            // here.
            return entity.hasBattleBaseStatAPDmgReduce;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatAPDmgReduce(_battleContext.battleLogicService.instance.CalcFinalAPDmgReduce(entity));
            }
        }
    }
}
