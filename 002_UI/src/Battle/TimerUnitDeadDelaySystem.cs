/*
 * Counts down each entity's death delay by the frame delta, with no speed rate applied, and skips
 * delays already at zero or below.
 */
namespace Battle
{
    using Entitas;


    public class TimerUnitDeadDelaySystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _delays;

        public TimerUnitDeadDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerUnitDeadDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                // Because only positive values are decremented, the delay can end up to one delta
                // below zero and then stays there.
                if (timer.battleTimerUnitDeadDelay.Value <= 0f)
                    continue;

                timer.ReplaceBattleTimerUnitDeadDelay(timer.battleTimerUnitDeadDelay.Value - deltaTime);
            }
        }
    }
}
