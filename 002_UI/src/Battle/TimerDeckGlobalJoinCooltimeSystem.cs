/*
 * Counts down the global join cooldowns for the user deck and the enemy deck in two separate
 * passes, one per component group. Both passes pause entirely outside the battle manager's combat
 * state and once the battle is ready to deactivate. Each value stops being reduced once it is zero
 * or below, and no component is removed.
 */
namespace Battle
{
    using Entitas;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class TimerDeckGlobalJoinCooltimeSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _userDelays;
        /// <summary>
        /// Enemy timers use their own component, so they need a second group rather than a flag on
        /// the user one.
        /// </summary>
        private IGroup<BattleEntity> _enemyDelays;
        
        public TimerDeckGlobalJoinCooltimeSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _userDelays = _battleContext.GetGroup(BattleMatcher.BattleDeckUserTimerGlobalJoinCooltime);
            _enemyDelays = _battleContext.GetGroup(BattleMatcher.BattleDeckEnemyTimerGlobalJoinCooltime);
        }

        public void Execute()
        {
	        if (_battleContext.isReadyToDeactivate)
	        {
		        return;
	        }
	        
	        // Cooldowns freeze rather than reset outside combat: a value of 3 stays 3 through any
	        // non-combat state and resumes counting when combat returns.
	        if (!_battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat)
	        {
		        return;
	        }
	        
            var di = _battleManagerContext.btlMgrDeltaTime.Value;
            {
                var delays = _userDelays;
                foreach (var sender in delays)
                {
                    if (sender.battleDeckUserTimerGlobalJoinCooltime.Value > 0)
                    {
                        sender.ReplaceBattleDeckUserTimerGlobalJoinCooltime(sender.battleDeckUserTimerGlobalJoinCooltime.Value - di);
                    }
                }
            }
            {
                var delays = _enemyDelays;
                foreach (var sender in delays)
                {
                    if (sender.battleDeckEnemyTimerGlobalJoinCooltime.Value > 0)
                    {
                        sender.ReplaceBattleDeckEnemyTimerGlobalJoinCooltime(sender.battleDeckEnemyTimerGlobalJoinCooltime.Value - di);
                    }
                }
            }
        }
    }
}
