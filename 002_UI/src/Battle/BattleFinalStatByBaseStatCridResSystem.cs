/*
 * Follows changes to BattleBaseStatCridRes by recomputing BattleFinalStatCridRes with
 * CalcFinalCridRes. It stores the result with Replace, which raises an update whether or not the
 * final component already existed.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatCridResSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatCridResSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatCridRes);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // CalcFinalCridRes is called only for entities that still carry the base component
            // when the system runs.
            return entity.hasBattleBaseStatCridRes;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatCridRes(_battleContext.battleLogicService.instance.CalcFinalCridRes(entity));
            }
        }
    }
}
