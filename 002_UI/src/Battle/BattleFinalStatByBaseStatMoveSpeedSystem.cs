/*
 * Recomputes the final move-speed stat each time BattleBaseStatMoveSpeed is added or replaced. The
 * value from CalcFinalMoveSpeed is written with Replace so systems collecting on the final move
 * speed react next.
 */
using Entitas;
namespace Battle
{
    public class BattleFinalStatByBaseStatMoveSpeedSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        public BattleFinalStatByBaseStatMoveSpeedSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleBaseStatMoveSpeed);
        }
        protected override bool Filter(BattleEntity entity)
        {
            // Re-checked because the base component can be removed between collection and
            // execution.
            return entity.hasBattleBaseStatMoveSpeed;
        }
        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.ReplaceBattleFinalStatMoveSpeed(_battleContext.battleLogicService.instance.CalcFinalMoveSpeed(entity));
            }
        }
    }
}
