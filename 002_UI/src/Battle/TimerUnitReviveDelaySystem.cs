/*
 * Counts down the delay on each proxy revive component by the frame delta until it reaches zero or
 * below. WorldInstEID is kept unchanged on every replace.
 */
namespace Battle
{
    using Entitas;
    

    public class TimerUnitReviveDelaySystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _unitRevives;

        public TimerUnitReviveDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _unitRevives = _battleContext.GetGroup(BattleMatcher.BattleProxyUnitRevive);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;
            foreach (var delay in _unitRevives)
            {
                // Delays at zero or below are skipped. Otherwise a delay of 0.3 with a delta of
                // 0.1 becomes 0.2.
                if (delay.battleProxyUnitRevive.Delay <= 0f)
                    continue;

                // The component is rebuilt from both of its fields, so the id is passed back as it
                // was alongside the reduced delay.
                delay.ReplaceBattleProxyUnitRevive(delay.battleProxyUnitRevive.WorldInstEID, delay.battleProxyUnitRevive.Delay - deltaTime);
            }
        }
    }
}
