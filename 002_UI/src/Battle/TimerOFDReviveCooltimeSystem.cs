/*
 * Counts down the revive cooldown on each battle entity that has one, by the battle manager's
 * frame delta, once per Execute. It does nothing while the battle is flagged ready to deactivate.
 */
namespace Battle
{
    using Entitas;
    
    
    public class TimerOFDReviveCooltimeSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;

        readonly BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _delays;

        public TimerOFDReviveCooltimeSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // The manager context is looked up by this battle's name once, and every later frame
            // reads its delta time from that context.
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleDeckTimerOFDReviveCooltime);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                // A finished cooldown is left alone, so it can end slightly below zero: 0.05 minus
                // a 0.1 delta gives -0.05, which is then skipped.
                if (timer.battleDeckTimerOFDReviveCooltime.Value <= 0f)
                    continue;

                timer.ReplaceBattleDeckTimerOFDReviveCooltime(timer.battleDeckTimerOFDReviveCooltime.Value - deltaTime);
            }
        }
    }
}
