/*
 * Propagates WorldUIStatAtkRange from the world context to BattleBaseStatAtkRange of the owning
 * battle unit whenever the world component is added or replaced.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleBaseStatByWorldUIStatAtkRangeSystem : ReactiveSystem<WorldEntity>
    {
        /// <summary>
        /// The battle context supplies both the party check and the unit lookup by world EID.
        /// </summary>
        BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatAtkRangeSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatAtkRange);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatAtkRange && _battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity e in entities)
            {
                BattleEntity owner = _battleContext.GetEntityWithBattleUnitWorldEid(e.worldUIStatInfo.OwnerUnitEID);
                // An unmatched OwnerUnitEID yields a null owner, and the value is skipped for that
                // unit.
                owner?.ReplaceBattleBaseStatAtkRange(e.worldUIStatAtkRange.Value);
            }
        }
    }
}
