/*
 * Applies the WorldUIStatCooltime value of a world entity to BattleBaseStatCooltime on its owning
 * battle unit when the world component is added or replaced.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleBaseStatByWorldUIStatCooltimeSystem : ReactiveSystem<WorldEntity>
    {
        BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatCooltimeSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatCooltime);
        }

        protected override bool Filter(WorldEntity entity)
        {
            // Keeps only entities that still hold the component and whose worldUIStatInfo party is
            // the one this battle runs.
            return entity.hasWorldUIStatCooltime && _battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity e in entities)
            {
                BattleEntity owner = _battleContext.GetEntityWithBattleUnitWorldEid(e.worldUIStatInfo.OwnerUnitEID);
                // If the owner is missing from the battle context, no write happens.
                owner?.ReplaceBattleBaseStatCooltime(e.worldUIStatCooltime.Value);
            }
        }
    }
}
