/*
 * Counts down each entity's unit-appear delay by the manager's frame delta and skips delays that
 * have reached zero. The live group is iterated, because replacing a component keeps the entity in
 * it.
 */
namespace Battle
{
    using Entitas;

    public class TimerUnitAppearDelaySystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _delays;

        public TimerUnitAppearDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerUnitAppearDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                if (timer.battleTimerUnitAppearDelay.Value <= 0f)   //나타나는 딜레이가 끝나마을 경우 패스
                    continue;

                // A delay of 0.15 with a delta of 0.1 becomes 0.05, then -0.05 the next frame,
                // after which it is skipped.
                timer.ReplaceBattleTimerUnitAppearDelay(timer.battleTimerUnitAppearDelay.Value - deltaTime);
            }
        }
    }
}
