/*
 * Revives out-field units whose revive interval has run out, once their revive cooldown is also at
 * or below zero. A revived unit gets HP set to a percentage of max HP, summed over all revive
 * passive instances. It also gets a full skill cooldown and a longer revive cooldown, and it loses
 * the interval. OutFieldUnitAddReviveTimerSystem adds the interval and
 * TimerOutFieldDeckPassiveEffectReviveSystem counts it down.
 */
using System.Linq;
using System.Collections.Generic;

using Entitas;
using Entitas.CodeGeneration.Attributes;

using Battle.Deck.PassiveEffect;
using Utilities;

namespace Battle
{
    public class OutFieldDeckPassiveEffectReviveSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        private IGroup<BattleEntity> _outFieldDeckPassiveEffects;

        public OutFieldDeckPassiveEffectReviveSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;

            _outFieldDeckPassiveEffects = battleContext.GetGroup(BattleMatcher.BattleDeckPassiveEffectOutFieldInst);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleDeckPassiveEffectOutFieldReviveInterval);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleDeckPassiveEffectOutFieldReviveInterval && entity.battleDeckPassiveEffectOutFieldReviveInterval.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            var instEs = _battleContext.LogicService.GetOFDPassiveEffectInstEs(BattleMatcher.BattleDeckPassiveEffectOutFieldRevive);

            // The percentage is summed once for the whole batch; with no revive instances the sum
            // is 0.
            var reviveRecoverPct = instEs.Sum(instE => instE.battleDeckPassiveEffectOutFieldRevive.Pct); // CURHP

            foreach (var ent in entities)
            {
                if (ent.battleDeckTimerOFDReviveCooltime.Value > 0)
                {
                    // Replacing with the same value collects the entity again, so it is retried on
                    // a later run until the revive cooldown is no longer positive.
                    ent.ReplaceBattleDeckPassiveEffectOutFieldReviveInterval(ent.battleDeckPassiveEffectOutFieldReviveInterval.Value);
                }
                else
                {
                    var hpRecoverVal = ent.battleDeckUnitMaxHP.Value.FloatMulti(reviveRecoverPct / 100f);

                    // HP is set, not added: 800 max HP and a 25 percent sum give exactly 200.
                    ent.ReplaceBattleDeckUnitHP(hpRecoverVal);
                    ent.ReplaceBattleDeckTimerSkillCooltime(ent.battleDeckMaxSkillCooltime.Value);

                    // Removing the interval takes the unit out of the countdown group. It also
                    // lets OutFieldUnitAddReviveTimerSystem add a fresh interval if the unit is at
                    // zero HP when the out-field list next changes.
                    ent.RemoveBattleDeckPassiveEffectOutFieldReviveInterval();

                    // OFD_REVIVE_COOLTIME is added to the current revive cooldown, which is zero
                    // or below on this branch.
                    ent.ReplaceBattleDeckTimerOFDReviveCooltime(ent.battleDeckTimerOFDReviveCooltime.Value + Contexts.GetConstant<float>("OFD_REVIVE_COOLTIME"));

                    // The unit's world eid is dropped from the persevere list. The same list is
                    // passed back through a replace so that reactive systems on that component see
                    // the change.
                    if (_battleContext.battlePersevereTriggeredWorldUnitEids.Eids.Contains(ent.battleDeckUnit.WorldEid))
                    {
                        var updateEids = _battleContext.battlePersevereTriggeredWorldUnitEids.Eids;
                        updateEids.Remove(ent.battleDeckUnit.WorldEid);
                        _battleContext.ReplaceBattlePersevereTriggeredWorldUnitEids(updateEids);
                    }
                }
            }
        }
    }
}
