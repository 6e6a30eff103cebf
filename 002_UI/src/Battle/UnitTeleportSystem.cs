/*
 * Moves a unit to its teleporter's position as soon as the teleporter component is added or
 * replaced with a delay of zero or less. A teleporter set with a positive delay is ignored here
 * until the component is replaced again with a delay that has run out.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class UnitTeleportSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;
        public UnitTeleportSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity>
            GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitTeleporter);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitTeleporter && entity.battleUnitTeleporter.Delay <= 0f;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var battleUnitE in entities)
            {
                battleUnitE.ReplacePosition(battleUnitE.battleUnitTeleporter.Position);
            }
        }
    }
}
