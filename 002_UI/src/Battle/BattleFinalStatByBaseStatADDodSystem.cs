/*
 * Recomputes BattleFinalStatADDod through the battle logic service each time BattleBaseStatADDod
 * is added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatADDodSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatADDodSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatADDod);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Entities that dropped the base stat after collection are skipped.
            return entity.hasBattleBaseStatADDod;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // The whole entity goes to CalcFinalADDod, and Replace overwrites the former final
                // value with the result.
                e.ReplaceBattleFinalStatADDod(_battleContext.battleLogicService.instance.CalcFinalADDod(e));
            }
        }
    }
}
