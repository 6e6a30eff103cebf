/*
 * Counts down each entity's first-warp delay, but only while the logic service reports that unit
 * as in combat. The value drops by the battle manager's delta each frame and stops changing once
 * it is zero or below. The component is never removed here, so the non-positive value stays on the
 * entity.
 */
namespace Battle
{
    using Entitas;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class TimerAssassinUnitFirstWarpDelaySystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _delays;
        
        public TimerAssassinUnitFirstWarpDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.BattleUnitTimerAssassinUnitFirstWarpDelay);
        }

        public void Execute()
        {
	        if (_battleContext.isReadyToDeactivate)
	        {
		        return;
	        }
	        
            var di = _battleManagerContext.btlMgrDeltaTime.Value;
            // The group is iterated directly because the loop only replaces the component and
            // never removes it.
            foreach (var sender in _delays)
            {
                if (_battleContext.LogicService.IsBtlUnitInCombat(sender))
                {
                    // The last step can overshoot: 0.01 left with a 0.02 delta ends at -0.01, and
                    // no further decrement happens.
                    if (sender.battleUnitTimerAssassinUnitFirstWarpDelay.Value > 0)
	                {
		                sender.ReplaceBattleUnitTimerAssassinUnitFirstWarpDelay(sender.battleUnitTimerAssassinUnitFirstWarpDelay.Value - di);
	                }
                }
            }
        }
    }
}
