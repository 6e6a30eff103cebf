/*
 * Counts down AirborneAccel durations in unscaled battle time and ends the lift when they expire.
 * Each frame the group is copied into a reused buffer. Expired entries are removed and the
 * entity's vertical speed is set to 0. Live entries are replaced with Accel and StartYPos
 * unchanged and Duration reduced by the frame's delta. The system is idle once the battle context
 * is ready to deactivate.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class TimerAirborneAccelSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _delays;
        /// <summary>
        /// Snapshot buffer, so that removing AirborneAccel during the loop leaves the iterated
        /// collection intact.
        /// </summary>
        private List<BattleEntity> _buffer = new List<BattleEntity>();
        
        public TimerAirborneAccelSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.AirborneAccel);
        }

        public void Execute()
        {
	        if (_battleContext.isReadyToDeactivate)
	        {
		        return;
	        }
	        
            var di = _battleManagerContext.btlMgrDeltaTime.Value;
            var delays = _delays.GetEntities(_buffer);
            foreach (var sender in delays)
            {
                if (sender.airborneAccel.Duration <= 0)
                {
                    sender.RemoveAirborneAccel();
                    sender.ReplaceYAxisSpeed(0);

                }
                else
                {
                    // Unlike Acceleration, no unit speed rate applies: 0.5 left with a 0.02 delta
                    // becomes 0.48.
                    sender.ReplaceAirborneAccel(
                        sender.airborneAccel.Accel, 
                        sender.airborneAccel.StartYPos,
                        sender.airborneAccel.Duration - di
                    );
                }
            }
        }
    }
}
