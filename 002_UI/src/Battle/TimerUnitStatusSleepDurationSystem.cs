/*
 * Runs down each sleep duration by the frame delta and calls the logic service's RemoveSleep once
 * it reaches zero or below.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;

    public class TimerUnitStatusSleepDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _sleepUnits;

        /// <summary>
        /// Filled fresh from the group each frame, so the loop walks a fixed list even if waking a
        /// unit changes the group.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusSleepDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _sleepUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusSleep);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _sleepUnits.GetEntities(_buffer))
            {
                // Each sleeping unit loses one frame delta, whatever its remaining duration.
                unit.ReplaceBattleUnitStatusSleep(unit.battleUnitStatusSleep.Duration - deltaTime);

                // The check reads the duration after the replace: 0.1 minus 0.1 is 0, which counts
                // as expired.
                if (unit.battleUnitStatusSleep.Duration <= 0)
                    _battleContext.LogicService.RemoveSleep(unit);
            }
        }
    }
}
