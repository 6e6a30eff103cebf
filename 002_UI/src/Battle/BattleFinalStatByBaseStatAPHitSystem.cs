/*
 * Whenever the base AP hit stat is added or replaced, the final AP hit stat is recomputed by
 * CalcFinalAPHit and replaced. This way the final value follows every base change.
 */
using Entitas;
namespace Battle
{
    public class BattleFinalStatByBaseStatAPHitSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatAPHitSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAPHit);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // The base stat can disappear between collection and execution, so it is checked again
            // here.
            return entity.hasBattleBaseStatAPHit;
        }
        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatAPHit(_battleContext.battleLogicService.instance.CalcFinalAPHit(entity));
            }
        }
    }
}
