/*
 * Recomputes BattleFinalStatCriRate from the battle logic service whenever BattleBaseStatCriRate
 * is added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatCriRateSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatCriRateSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatCriRate);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Skips entities whose base CriRate was removed before this system ran.
            return entity.hasBattleBaseStatCriRate;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalCriRate receives the entity, and Replace overwrites the prior final
                // CriRate with the returned value.
                e.ReplaceBattleFinalStatCriRate(_battleContext.battleLogicService.instance.CalcFinalCriRate(e));
            }
        }
    }
}
