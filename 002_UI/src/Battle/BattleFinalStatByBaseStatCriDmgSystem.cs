/*
 * Whenever the base critical-damage stat is added or replaced, the final critical-damage stat is
 * recomputed by CalcFinalCriDmg and replaced. This way it follows each change to the base value.
 */
using Entitas;
namespace Battle
{
    public class BattleFinalStatByBaseStatCriDmgSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatCriDmgSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatCriDmg);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // The collector keeps an entity even if its base stat is gone by execute time, and
            // this check drops it.
            return entity.hasBattleBaseStatCriDmg;
        }
        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatCriDmg(_battleContext.battleLogicService.instance.CalcFinalCriDmg(entity));
            }
        }
    }
}
