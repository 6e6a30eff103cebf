/*
 * Recomputes BattleFinalStatADDef from the battle logic service whenever BattleBaseStatADDef is
 * added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatADDefSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatADDefSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatADDef);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Rechecks the base stat, which may be removed between collection and execution.
            return entity.hasBattleBaseStatADDef;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalADDef receives the whole entity, and its result overwrites the previous
                // final value through Replace.
                e.ReplaceBattleFinalStatADDef(_battleContext.battleLogicService.instance.CalcFinalADDef(e));
            }
        }
    }
}
