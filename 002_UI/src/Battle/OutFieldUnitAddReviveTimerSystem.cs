/*
 * Whenever a deck's out-field unit list is added or replaced, this starts a revive interval on
 * each unit in it that is at zero HP or below. It skips decks on the Enemy team. It runs only
 * while at least one out-field revive passive instance exists.
 */
using System.Linq;
using System.Collections.Generic;

using Entitas;
using Entitas.CodeGeneration.Attributes;

using Battle.Deck.PassiveEffect;

namespace Battle
{
    public class OutFieldUnitAddReviveTimerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public OutFieldUnitAddReviveTimerSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleDeckOutFieldUnits);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleDeckOutFieldUnits;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            // With no revive instances no interval is started, so dead out-field units stay down.
            if (_battleContext.LogicService.GetOFDPassiveEffectInstEs(BattleMatcher.BattleDeckPassiveEffectOutFieldRevive).Any() == false)
            {
                return;
            }

            foreach (var ent in entities)
            {
                if (ent.battleTeam.Value == GameEnums.TeamType.Enemy)
                {
                    continue;
                }

                var eids = ent.battleDeckOutFieldUnits.WorldEids;

                eids.ForEach(eid =>
                {
                    if (eid < 0)
                    {
                        return;
                    }

                    var unitE = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    // Units that already have an interval are skipped. This keeps a running
                    // countdown from restarting, and it avoids adding a component the entity
                    // already has, which Entitas rejects.
                    if (unitE.battleDeckUnitHP.Value <= 0 && unitE.hasBattleDeckPassiveEffectOutFieldReviveInterval == false) // CURHP
                    {
                        // The countdown starts at OFD_INTERVAL_REVIVE. The timer system lowers it,
                        // and the revive system acts once it reaches zero or below.
                        unitE.AddBattleDeckPassiveEffectOutFieldReviveInterval(Contexts.GetConstant<float>("OFD_INTERVAL_REVIVE"));
                    }
                });
            }
        }
    }
}
