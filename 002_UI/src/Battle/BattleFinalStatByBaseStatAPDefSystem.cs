/*
 * Rebuilds BattleFinalStatAPDef from the battle logic service each time BattleBaseStatAPDef is
 * added or replaced on a battle entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByBaseStatAPDefSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public BattleFinalStatByBaseStatAPDefSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAPDef);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Rechecks the base stat, since it may be gone by the time Execute runs.
            return entity.hasBattleBaseStatAPDef;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // CalcFinalAPDef receives the entity, and the returned value replaces the earlier
                // final value.
                e.ReplaceBattleFinalStatAPDef(_battleContext.battleLogicService.instance.CalcFinalAPDef(e));
            }
        }
    }
}
