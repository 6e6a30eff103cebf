/*
 * Reduces each deck entry's join cooldown by the battle manager's delta once per frame. It runs
 * only in the combat state and not once the battle is ready to deactivate.
 */
namespace Battle
{
    using Entitas;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class TimerDeckJoinCooltimeSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _delays;
        
        public TimerDeckJoinCooltimeSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.BattleDeckTimerJoinCooltime);
        }

        public void Execute()
        {
	        if (_battleContext.isReadyToDeactivate)
	        {
		        return;
	        }
	        
	        // Outside combat the cooldown holds its value instead of resetting.
	        if (!_battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat)
	        {
		        return;
	        }
	        
            var di = _battleManagerContext.btlMgrDeltaTime.Value;
            var delays = _delays;
            foreach (var sender in delays)
            {
                // Counting stops at zero or below, and the component stays, so a value like -0.01
                // can remain.
                if (sender.battleDeckTimerJoinCooltime.Value > 0)
                {
                    sender.ReplaceBattleDeckTimerJoinCooltime(sender.battleDeckTimerJoinCooltime.Value - di);
                }
            }
        }
    }
}
