/*
 * Feeds the WorldUIStatADHit value of a world entity into BattleBaseStatADHit of its owning battle
 * unit when the world component is added or replaced.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleBaseStatByWorldUIStatADHitSystem : ReactiveSystem<WorldEntity>
    {
        BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatADHitSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatADHit);
        }

        protected override bool Filter(WorldEntity entity)
        {
            // worldUIStatInfo must exist on the entity, and its PartyID decides whether this
            // battle takes the value.
            return entity.hasWorldUIStatADHit && _battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity e in entities)
            {
                BattleEntity owner = _battleContext.GetEntityWithBattleUnitWorldEid(e.worldUIStatInfo.OwnerUnitEID);
                // A null owner, meaning no unit with that world EID, skips the write.
                owner?.ReplaceBattleBaseStatADHit(e.worldUIStatADHit.Value);
            }
        }
    }
}
