/*
 * On a fixed global interval, this cuts the remaining skill cooldown of the User team's living
 * out-field units. The cut is the summed seconds of every active cool-reduce passive instance, and
 * the interval is re-armed afterwards. TimerOutFieldDeckPassiveEffectCoolReduceSystem counts the
 * interval down, and the filter here admits the entity once a replace leaves it at zero or below.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Entitas;
using Entitas.CodeGeneration.Attributes;

using Battle.Deck.PassiveEffect;

namespace Battle
{
    public class OutFieldDeckPassiveEffectCoolReduceSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public OutFieldDeckPassiveEffectCoolReduceSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval && entity.battleDeckPassiveEffectOutFieldCoolReduceGlobalInterval.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            var instEs = _battleContext.LogicService.GetOFDPassiveEffectInstEs(BattleMatcher.BattleDeckPassiveEffectOutFieldCoolReduce);

            if (instEs.Any())
            {
                var fieldE = _battleContext.LogicService.GetOutFieldUnitsEntity(GameEnums.TeamType.User);

                // This early return also skips re-arming the interval at the end of the method.
                if (fieldE == null)
                {
                    return;
                }

                // Instances stack by adding: instances of 2 and 3 seconds cut 5 seconds per tick.
                var coolReduceSec = instEs.Sum(instE => instE.battleDeckPassiveEffectOutFieldCoolReduce.Second);

                var eids = fieldE.battleDeckOutFieldUnits.WorldEids;

                eids.ForEach(eid =>
                {
                    if (eid < 0)
                    {
                        return;
                    }

                    var unitE = _battleContext.GetEntityWithBattleDeckUnit(eid);

                    if (unitE.battleDeckUnitHP.Value > 0) // CURHP
                    {
                        // Max clamps at zero, so a cooldown of 3 reduced by 5 becomes 0 rather
                        // than -2.
                        unitE.ReplaceBattleDeckTimerSkillCooltime(Math.Max(0f, unitE.battleDeckTimerSkillCooltime.Value - coolReduceSec));
                    }
                });
            }

            // SingleEntity expects exactly one triggered interval entity. The constant is added to
            // the current value, so overshoot carries over: -0.02 plus 10 gives 9.98. The value is
            // set in place with no replace, so this system is not triggered again by it.
            var e = entities.SingleEntity();
            var comp = e.battleDeckPassiveEffectOutFieldCoolReduceGlobalInterval;

            comp.Value = comp.Value + Contexts.GetConstant<float>("OFD_INTERVAL_COOL_REDUCE");
        }
    }
}
