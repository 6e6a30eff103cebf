/*
 * Counts down the clash boss activation delay on each entity that holds it, by one battle manager
 * delta per frame. A value stops changing once it is zero or below, and the system pauses when the
 * battle is ready to deactivate.
 */
namespace Battle
{
    using Entitas;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class TimerClashBossActivationDelaySystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _delays;
        
        public TimerClashBossActivationDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerClashBossActivationDelay);
        }

        public void Execute()
        {
	        if (_battleContext.isReadyToDeactivate)
	        {
		        return;
	        }
	        
            // The delta is read once and shared by all entities for this frame.
            var di = _battleManagerContext.btlMgrDeltaTime.Value;
            var delays = _delays;
            foreach (var btlE in delays)
            {
                // The component is never removed, and the value may end slightly negative, e.g.
                // 0.01 - 0.02 = -0.01.
                if (btlE.battleTimerClashBossActivationDelay.Value > 0)
                {
                    btlE.ReplaceBattleTimerClashBossActivationDelay(btlE.battleTimerClashBossActivationDelay.Value - di);
                }
            }
        }
    }
}
