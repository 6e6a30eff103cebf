/*
 * Mirrors the world-side WorldUIStatADDmgReduce value onto BattleBaseStatADDmgReduce of the battle
 * unit it belongs to, reacting each time the world component is added or replaced.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleBaseStatByWorldUIStatADDmgReduceSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        /// <summary>
        /// Watches Contexts.World through the base constructor, while keeping the battle context
        /// for party checks and owner lookup.
        /// </summary>
        public BattleBaseStatByWorldUIStatADDmgReduceSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatADDmgReduce);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatADDmgReduce && _battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity e in entities)
            {
                BattleEntity owner = _battleContext.GetEntityWithBattleUnitWorldEid(e.worldUIStatInfo.OwnerUnitEID);
                // A missing owner leaves nothing to update.
                owner?.ReplaceBattleBaseStatADDmgReduce(e.worldUIStatADDmgReduce.Value);
            }
        }
    }
}
