/*
 * Counts down each Helena skill heal delay timer by the battle manager's delta time every frame. A
 * timer stops once it is at or below zero, and nothing runs while the battle is readying to
 * deactivate.
 */
using Entitas;

namespace Battle.Helena
{
    public class TimerSkillHealDelaySystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        IGroup<BattleEntity> _delays;

        public TimerSkillHealDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.BattleUnitHELENATimerSkillHealDelay);
        }
        
        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;
            
            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                // Expired timers are left alone, so a value overshoots zero by at most one frame's
                // delta. Example: 0.03 with delta 0.05 becomes -0.02 and then stays there.
                if (timer.battleUnitHELENATimerSkillHealDelay.Value <= 0f)
                    continue;
                
                timer.ReplaceBattleUnitHELENATimerSkillHealDelay(timer.battleUnitHELENATimerSkillHealDelay.Value - deltaTime);
            }
        }
    }
}
