/*
 * Counts down the out-field cool-reduce global interval by the battle manager's frame delta each
 * frame, unless the battle is marked ready to deactivate. Each decrement is a replace, which
 * OutFieldDeckPassiveEffectCoolReduceSystem collects. That system acts once the value is zero or
 * below and adds the interval back in place.
 */
using Entitas;
using Entitas.Unity;

using CodeStage.AntiCheat.ObscuredTypes;

using Battle.Event;
using Utilities;

namespace Battle
{
    public class TimerOutFieldDeckPassiveEffectCoolReduceSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;

        private IGroup<BattleEntity> _delays;

        public TimerOutFieldDeckPassiveEffectCoolReduceSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate == true)
            {
                return;
            }

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach(var ent in _delays)
            {
                // Values at or below zero wait here for that re-arm, so the countdown goes
                // negative by at most one frame's step. Unlike GlobalSkillTimerSystem, there is no
                // combat-state check.
                if (ent.battleDeckPassiveEffectOutFieldCoolReduceGlobalInterval.Value <= 0)
                {
                    continue;
                }

                ent.ReplaceBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(ent.battleDeckPassiveEffectOutFieldCoolReduceGlobalInterval.Value - deltaTime);
            }
        }
    }
}
