/*
 * Recomputes BattleFinalStatAD through the battle logic service whenever BattleBaseStatAD is added
 * or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatADSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatADSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAD);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Skips entities whose base AD was removed after collection.
            return entity.hasBattleBaseStatAD;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalAD takes the entity, and Replace overwrites the prior final value with
                // its result.
                e.ReplaceBattleFinalStatAD(_battleContext.battleLogicService.instance.CalcFinalAD(e));
            }
        }
    }
}
