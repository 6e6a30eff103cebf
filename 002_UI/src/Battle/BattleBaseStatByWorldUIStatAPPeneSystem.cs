/*
 * Transfers WorldUIStatAPPene to BattleBaseStatAPPene on the owning battle unit; the world context
 * drives it through the collector, and the battle context supplies party matching and owner
 * lookup.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleBaseStatByWorldUIStatAPPeneSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatAPPeneSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatAPPene);
        }

        protected override bool Filter(WorldEntity entity)
        {
            // Entities from another party, or entities that no longer have the component, are left
            // out.
            return entity.hasWorldUIStatAPPene && _battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity e in entities)
            {
                BattleEntity owner = _battleContext.GetEntityWithBattleUnitWorldEid(e.worldUIStatInfo.OwnerUnitEID);
                // A null owner skips the replace without error.
                owner?.ReplaceBattleBaseStatAPPene(e.worldUIStatAPPene.Value);
            }
        }
    }
}
