/*
 * Counts down each entity's attack delay, scaled by that same entity's attack speed rate rather
 * than by a looked-up attacker. Finished delays are skipped.
 */
namespace Battle
{
    using Entitas;


    public class TimerUnitAtkDelaySystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _delays;

        public TimerUnitAtkDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerUnitAtkDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                if (timer.battleTimerUnitAtkDelay.Value <= 0f)   //공격이 다 끝났을 경우 패스
                    continue;

                // Multiplication happens before subtraction: a delay of 1.0 with a delta of 0.1
                // and a rate of 1.5 gives 0.85. Higher rates therefore finish sooner.
                timer.ReplaceBattleTimerUnitAtkDelay(timer.battleTimerUnitAtkDelay.Value - deltaTime * timer.battleUnitAtkSpeedRate.Value);
            }
        }
    }
}
