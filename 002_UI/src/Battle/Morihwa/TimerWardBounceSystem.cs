/*
 * Counts down the bounce timer on every ward each frame by the battle manager's delta time, and
 * leaves a timer alone once it is zero or below.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Morihwa
{
    public class TimerWardBounceSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;

        private IGroup<BattleEntity> _durations;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerWardBounceSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _durations = _battleContext.GetGroup(
                BattleMatcher.AllOf(BattleMatcher.BattleUnitMORIHWATimerWardBounce)
            );
        }

        public void Execute()
        {
            // No timer ticks while the battle context is flagged ready to deactivate.
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            float deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;
            // GetEntities fills the reused buffer, so replacing components during the loop does
            // not disturb the group being iterated.
            foreach (BattleEntity duration in _durations.GetEntities(_buffer))
            {
                // A timer is decremented only while it is positive, so it can end slightly
                // negative: 0.05 with a delta of 0.1 ends at -0.05 and stays there.
                if (duration.battleUnitMORIHWATimerWardBounce.Value <= 0f)
                {
                    continue;
                }

                duration.ReplaceBattleUnitMORIHWATimerWardBounce( duration.battleUnitMORIHWATimerWardBounce.Value - deltaTime);
            }
        }
    }
}
