/*
 * Recomputes BattleFinalStatHealInc from the battle logic service whenever BattleBaseStatHealInc
 * is added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatHealIncSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatHealIncSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatHealInc);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Skips entities whose base HealInc was removed before Execute runs.
            return entity.hasBattleBaseStatHealInc;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalHealInc receives the whole entity, and Replace overwrites the earlier
                // final HealInc with its result.
                e.ReplaceBattleFinalStatHealInc(_battleContext.battleLogicService.instance.CalcFinalHealInc(e));
            }
        }
    }
}
