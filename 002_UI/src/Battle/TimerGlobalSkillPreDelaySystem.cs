/*
 * Counts down the global skill pre-delay on each entity that holds it, stopping once the value is
 * zero or below. While the battle context flags a global skill effect as playing, it counts with
 * the delta's UntouchedValue instead of Value.
 */
namespace Battle
{
    using Entitas;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class TimerGlobalSkillPreDelaySystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private readonly IGroup<BattleEntity> _delays;
        
        public TimerGlobalSkillPreDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerGlobalSkillPreDelay);
        }

        public void Execute()
        {
	        if (_battleContext.isReadyToDeactivate)
	        {
		        return;
	        }

        	var delays = _delays;
            foreach (var sender in delays)
            {
                // The delta is read per entity, and the effect check switches which of its two
                // values is subtracted.
                var di = _battleManagerContext.btlMgrDeltaTime.Value;
                if (sender.battleTimerGlobalSkillPreDelay.Value > 0)
                {
                    if (_battleContext.isBattleGlobalSkillPlayingEffect)
                    {
                        // The pre-delay keeps counting with UntouchedValue during the effect even
                        // when Value differs from it.
                        di = _battleManagerContext.btlMgrDeltaTime.UntouchedValue;
                    }
                
                    sender.ReplaceBattleTimerGlobalSkillPreDelay(sender.battleTimerGlobalSkillPreDelay.Value - di);
                }
            }
        }
    }
}
