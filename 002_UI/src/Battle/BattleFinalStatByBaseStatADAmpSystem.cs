/*
 * Keeps the final AD amplification stat in step with its base value. Whenever BattleBaseStatADAmp
 * is added or replaced, Execute stores the result of CalcFinalADAmp with Replace. That in turn
 * notifies anything watching the final stat.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class BattleFinalStatByBaseStatADAmpSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatADAmpSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatADAmp);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Checked again at run time because the base component can be removed after the entity
            // was collected.
            return entity.hasBattleBaseStatADAmp;
        }
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatADAmp(_battleContext.battleLogicService.instance.CalcFinalADAmp(entity));
            }
        }
    }
}
