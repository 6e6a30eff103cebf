/*
 * Recomputes BattleFinalStatHPRestore through the battle logic service whenever
 * BattleBaseStatHPRestore is added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatHPRestoreSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatHPRestoreSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatHPRestore);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Rechecks the base stat, since it may be removed between collection and execution.
            return entity.hasBattleBaseStatHPRestore;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalHPRestore takes the entity, and Replace writes its result over the
                // former final value.
                e.ReplaceBattleFinalStatHPRestore(_battleContext.battleLogicService.instance.CalcFinalHPRestore(e));
            }
        }
    }
}
