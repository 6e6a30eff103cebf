/*
 * Keeps the final attack-delay stat in step with its base. When BattleBaseStatAtkDelay is added or
 * replaced, CalcFinalAtkDelay is evaluated for the entity and its result replaces
 * BattleFinalStatAtkDelay.
 */
using Entitas;
namespace Battle
{
    public class BattleFinalStatByBaseStatAtkDelaySystem: ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatAtkDelaySystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAtkDelay);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Entities that no longer carry the base attack delay at execute time are skipped.
            return entity.hasBattleBaseStatAtkDelay;
        }
        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatAtkDelay(_battleContext.battleLogicService.instance.CalcFinalAtkDelay(entity));
            }
        }
    }
}
