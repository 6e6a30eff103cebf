/*
 * Recomputes BattleFinalStatAP through the battle logic service each time BattleBaseStatAP is
 * added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatAPSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public BattleFinalStatByBaseStatAPSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAP);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Rechecks base AP, which may have been removed after collection.
            return entity.hasBattleBaseStatAP;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalAP takes the entity, and Replace overwrites the earlier final AP with
                // the result.
                e.ReplaceBattleFinalStatAP(_battleContext.battleLogicService.instance.CalcFinalAP(e));
            }
        }
    }
}
