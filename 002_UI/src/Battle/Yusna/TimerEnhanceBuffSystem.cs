/*
 * Counts down the Yusna enhance-buff timer on each unit every frame by the battle manager's delta
 * time, and pauses while the battle context is ready to deactivate.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Yusna
{
    public class TimerEnhanceBuffSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;

        private IGroup<BattleEntity> _durations;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerEnhanceBuffSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _durations = _battleContext.GetGroup(
                BattleMatcher.AllOf(BattleMatcher.BattleUnitYUSNATimerEnhanceBuff)
            );
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            float deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;
            // The reused buffer lets the loop replace components without disturbing the group.
            foreach (BattleEntity duration in _durations.GetEntities(_buffer))
            {
                // Only positive timers tick, so a timer ends at zero or just below.
                // EnhancedBuffFinishSystem reacts to the replacement that crosses zero.
                if (duration.battleUnitYUSNATimerEnhanceBuff.Value <= 0f)
                {
                    continue;
                }

                duration.ReplaceBattleUnitYUSNATimerEnhanceBuff(duration.battleUnitYUSNATimerEnhanceBuff.Value - deltaTime);
            }
        }
    }
}
