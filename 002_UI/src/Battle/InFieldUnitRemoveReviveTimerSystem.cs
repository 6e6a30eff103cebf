/*
 * Whenever a deck's in-field unit list is added or replaced, this strips the out-field revive
 * interval from each unit now listed in the field. It skips decks on the Enemy team. This is the
 * counterpart of OutFieldUnitAddReviveTimerSystem, and it takes the unit out of the group that
 * TimerOutFieldDeckPassiveEffectReviveSystem counts down.
 */
using System.Collections.Generic;

using Entitas;
using Entitas.CodeGeneration.Attributes;

using Battle.Deck.PassiveEffect;

namespace Battle
{
    public class InFieldUnitRemoveReviveTimerSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public InFieldUnitRemoveReviveTimerSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleDeckInFieldUnits);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleDeckInFieldUnits;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var ent in entities)
            {
                if (ent.battleTeam.Value == GameEnums.TeamType.Enemy)
                {
                    continue;
                }

                var eids = ent.battleDeckInFieldUnits.WorldEids;

                eids.ForEach(eid =>
                {
                    // Negative eids are skipped before the entity lookup, the same rule the
                    // out-field systems follow.
                    if (eid < 0)
                    {
                        return;
                    }

                    var unitE = _battleContext.GetEntityWithBattleDeckUnit(eid);
                    // The check is needed because Entitas throws when removing a component the
                    // entity does not have.
                    if (unitE.hasBattleDeckPassiveEffectOutFieldReviveInterval == true)
                    {
                        unitE.RemoveBattleDeckPassiveEffectOutFieldReviveInterval();
                    }
                });
            }
        }
    }


}
