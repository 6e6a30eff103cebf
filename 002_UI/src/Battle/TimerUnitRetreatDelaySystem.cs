/*
 * Counts down each entity's retreat delay by the manager's frame delta and leaves delays already
 * at zero or below untouched.
 */
namespace Battle
{
    using Entitas;

    public class TimerUnitRetreatDelaySystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _delays;

        public TimerUnitRetreatDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerUnitRetreatDelay);
        }

        public void Execute()
        {
            // The whole tick is skipped while the battle is marked ready to deactivate, so pending
            // retreat delays stop advancing.
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                if (timer.battleTimerUnitRetreatDelay.Value <= 0f)
                    continue;

                // Replace keeps the entity in the group, so the live group is walked here without
                // a snapshot.
                timer.ReplaceBattleTimerUnitRetreatDelay(timer.battleTimerUnitRetreatDelay.Value - deltaTime);
            }
        }
    }
}
