/*
 * Whenever the base AD hit stat is added or replaced, the final AD hit stat is recomputed by
 * CalcFinalADHit and replaced on the same entity. This way the final value follows each change to
 * the base value.
 */
using Entitas;
namespace Battle
{
    public class BattleFinalStatByBaseStatADHitSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatADHitSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatADHit);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // The collector keeps an entity even if its base stat is gone by execute time, and
            // this check drops it.
            return entity.hasBattleBaseStatADHit;
        }
        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatADHit(_battleContext.battleLogicService.instance.CalcFinalADHit(entity));
            }
        }
    }
}
