/*
 * On a fixed global interval, this heals the User team's living out-field units by a percentage of
 * max HP. The percentage is summed over every active HP-recover passive instance, and only units
 * below a configured HP rate are healed. The interval is then re-armed.
 * TimerOutFieldDeckPassiveEffectHPRecoverSystem counts the interval down, and the filter admits
 * the entity once it reaches zero or below.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Entitas;
using Entitas.CodeGeneration.Attributes;

using Battle.Deck.PassiveEffect;
using Utilities;

namespace Battle
{
    public class OutFieldDeckPassiveEffectHPRecoverSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public OutFieldDeckPassiveEffectHPRecoverSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval && entity.battleDeckPassiveEffectOutFieldHPRecoverGlobalInterval.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            var instEs = _battleContext.LogicService.GetOFDPassiveEffectInstEs(BattleMatcher.BattleDeckPassiveEffectOutFieldHPRecover);

            if (instEs.Any())
            {
                var fieldE = _battleContext.LogicService.GetOutFieldUnitsEntity(GameEnums.TeamType.User);

                // Returning here also skips re-arming the interval below.
                if (fieldE == null)
                {
                    return;
                }

                var hpRecoverPct = instEs.Sum(instE => instE.battleDeckPassiveEffectOutFieldHPRecover.Pct);

                var eids = fieldE.battleDeckOutFieldUnits.WorldEids;

                eids.ForEach(eid =>
                {
                    if (eid < 0)
                    {
                        return;
                    }

                    var unitE = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    // Units at zero HP are left to the revive system. The HP rate is compared with
                    // OFD_HP_RECOVER_MAX_PCT divided by 100, so only units under that fraction of
                    // max HP heal.
                    if (unitE.battleDeckUnitHP.Value > 0 &&
                        FFInteger.Rate(unitE.battleDeckUnitHP.Value, unitE.battleDeckUnitMaxHP.Value) < Contexts.GetConstant<float>("OFD_HP_RECOVER_MAX_PCT") / 100f) // CURHP
                    {
                        var hpRecoverVal = unitE.battleDeckUnitMaxHP.Value.FloatMulti(hpRecoverPct / 100f); // CURHP

                        // The heal is capped at max HP. With 1000 max HP, 400 current and a 10
                        // percent sum, the heal is 100 and HP becomes 500. From 950, the same heal
                        // would stop at 1000 rather than 1050.
                        unitE.ReplaceBattleDeckUnitHP(Math.Min(unitE.battleDeckUnitHP.Value + hpRecoverVal, unitE.battleDeckUnitMaxHP.Value)); // CURHP
                    }
                });
            }

            // Re-arms by adding OFD_INTERVAL_HP_RECOVER to the current value in place, keeping any
            // overshoot below zero. No replace is made, so this system is not triggered again by
            // it.
            var e = entities.SingleEntity();
            var comp = e.battleDeckPassiveEffectOutFieldHPRecoverGlobalInterval;

            comp.Value = comp.Value + Contexts.GetConstant<float>("OFD_INTERVAL_HP_RECOVER");
        }
    }
}
