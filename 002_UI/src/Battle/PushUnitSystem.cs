/*
 * Turns each newly added push request into a temporary speed override on the unit it names. The
 * push applies only when the unit is in combat, isn't grabbed, banished, airborne or enlarged,
 * isn't immune to heavy CC and has no override already. It adds the push speed and a duration
 * timer, and copies both onto the unit's linked sub-unit if there is one.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class PushUnitSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public PushUnitSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Added() collects the entity only when the push component is added, not when it is
            // replaced.
            return context.CreateCollector(BattleMatcher.BattleProxyPush.Added());
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleProxyPush;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity proxyPush in entities)
            {
                var targetE = _battleContext.GetEntityWithId(proxyPush.battleProxyPush.UnitEid);

                if (_battleContext.LogicService.IsBtlUnitInCombat(targetE))
                {
                    // An existing override blocks the push entirely, so a second push neither
                    // stacks with nor refreshes the first.
                    if (!_battleContext.LogicService.IsBtlUnitCCGrabbed(targetE) &&
                        !_battleContext.LogicService.IsBtlUnitImmuneToCC(targetE, GameEnums.CCType.HEAVY) &&
                        !_battleContext.LogicService.IsBtlUnitCCBanished(targetE) &&
                        !_battleContext.LogicService.IsBtlUnitCCAirborne(targetE) &&
                        !_battleContext.LogicService.IsBtlUnitCCEnlarge(targetE) &&
                        !targetE.hasOverrideSpeed)
                    {
                        targetE.AddOverrideSpeed(proxyPush.battleProxyPush.Speed);
                        targetE.AddTimerOverrideSpeed(proxyPush.battleProxyPush.Time);
                        if (targetE.hasBattleSubUnitDOPEEid)
                        {
                            // The sub-unit gets the same speed and time values as the unit.
                            var subUnitE = _battleContext.GetEntityWithId(targetE.battleSubUnitDOPEEid.Value);

                            subUnitE.AddOverrideSpeed(proxyPush.battleProxyPush.Speed);
                            subUnitE.AddTimerOverrideSpeed(proxyPush.battleProxyPush.Time);
                        }
                    }
                }
            }
        }
    }
}
