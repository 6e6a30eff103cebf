/*
 * Moves the WorldUIStatAPAmp value of each changed world entity into BattleBaseStatAPAmp on the
 * matching battle unit, reacting when that world component is added or replaced.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleBaseStatByWorldUIStatAPAmpSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatAPAmpSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatAPAmp);
        }

        protected override bool Filter(WorldEntity entity)
        {
            // Both the component recheck and the party match must pass; worldUIStatInfo is read
            // without a has-check, so it must be present.
            return entity.hasWorldUIStatAPAmp && _battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (WorldEntity e in entities)
            {
                BattleEntity owner = _battleContext.GetEntityWithBattleUnitWorldEid(e.worldUIStatInfo.OwnerUnitEID);
                // Skipped when the owner lookup returns null.
                owner?.ReplaceBattleBaseStatAPAmp(e.worldUIStatAPAmp.Value);
            }
        }
    }
}
