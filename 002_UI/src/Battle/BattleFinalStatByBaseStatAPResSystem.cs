/*
 * Recomputes BattleFinalStatAPRes from the battle logic service whenever BattleBaseStatAPRes is
 * added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatAPResSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatAPResSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAPRes);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Entities without the base stat by execution time are filtered out.
            return entity.hasBattleBaseStatAPRes;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalAPRes receives the whole entity, and its result overwrites the previous
                // final value through Replace.
                e.ReplaceBattleFinalStatAPRes(_battleContext.battleLogicService.instance.CalcFinalAPRes(e));
            }
        }
    }
}
