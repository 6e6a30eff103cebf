/*
 * Counts down each entity's skill delay, scaled by that entity's own skill speed rate, and skips
 * delays already at zero or below.
 */
namespace Battle
{
    using Entitas;

    public class TimerUnitSkillDelaySystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _delays;

        public TimerUnitSkillDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerUnitSkillDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                if (timer.battleTimerUnitSkillDelay.Value <= 0f)   //공격이 다 끝났을 경우 패스
                    continue;

                // A delay of 2.0 with a delta of 0.1 and a rate of 0.5 gives 1.95. A rate of 0
                // holds the delay where it is.
                timer.ReplaceBattleTimerUnitSkillDelay(timer.battleTimerUnitSkillDelay.Value - deltaTime * timer.battleUnitSkillSpeedRate.Value);
            }
        }
    }
}
