/*
 * Recomputes BattleFinalStatAPDod through the battle logic service whenever BattleBaseStatAPDod is
 * added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatAPDodSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatAPDodSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAPDod);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Drops entities that lost the base stat between collection and execution.
            return entity.hasBattleBaseStatAPDod;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // The entity goes to CalcFinalAPDod, and Replace writes the result over the old
                // final value.
                e.ReplaceBattleFinalStatAPDod(_battleContext.battleLogicService.instance.CalcFinalAPDod(e));
            }
        }
    }
}
