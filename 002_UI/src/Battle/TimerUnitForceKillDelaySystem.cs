/*
 * Counts down each entity's force-kill delay by the manager's frame delta with no speed scaling.
 * Entities already at zero or below are skipped.
 */
namespace Battle
{
    using Entitas;


    public class TimerUnitForceKillDelaySystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _delays;

        public TimerUnitForceKillDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerUnitForceKillDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                // The delay settles at its first non-positive value: 0.02 minus 0.05 gives -0.03,
                // and nothing changes it here after that.
                if (timer.battleTimerUnitForceKillDelay.Value <= 0f)
                    continue;

                timer.ReplaceBattleTimerUnitForceKillDelay(timer.battleTimerUnitForceKillDelay.Value - deltaTime);
            }
        }
    }
}
