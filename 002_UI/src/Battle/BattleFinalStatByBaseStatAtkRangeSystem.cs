/*
 * Recomputes the final attack-range stat whenever BattleBaseStatAtkRange is added or replaced. It
 * writes the result of CalcFinalAtkRange with Replace so the new range is announced to reactive
 * systems watching the final stat.
 */
using Entitas;
namespace Battle
{
    public class BattleFinalStatByBaseStatAtkRangeSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatAtkRangeSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatAtkRange);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Re-checked because the base component might have been removed after collection.
            return entity.hasBattleBaseStatAtkRange;
        }
        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatAtkRange(_battleContext.battleLogicService.instance.CalcFinalAtkRange(entity));
            }
        }
    }
}
