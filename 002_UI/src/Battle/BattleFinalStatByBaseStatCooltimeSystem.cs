/*
 * Recomputes the final cooldown stat from the base cooldown whenever BattleBaseStatCooltime is
 * added or replaced. Replacing BattleFinalStatCooltime is what UnitCooltimeUpdateByFinalStatSystem
 * collects on, and that system then clamps the unit's remaining skill cooldown.
 */
using Entitas;
namespace Battle
{
    public class BattleFinalStatByBaseStatCooltimeSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatCooltimeSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatCooltime);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Entities that lost the base cooldown component before this run are left alone.
            return entity.hasBattleBaseStatCooltime;
        }
        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatCooltime(_battleContext.battleLogicService.instance.CalcFinalCooltime(entity));
            }
        }
    }
}
