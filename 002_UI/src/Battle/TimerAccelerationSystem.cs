/*
 * Counts down the Duration of each Acceleration component once per frame, scaled by how fast the
 * owning unit is currently acting. Each frame it reads the battle manager's delta time and copies
 * the group into a reused buffer. Components already at zero or below are removed; the rest are
 * replaced with Accel unchanged and a reduced Duration. Nothing changes once the battle context is
 * ready to deactivate.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class TimerAccelerationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _delays;
        /// <summary>
        /// Reused snapshot list: the loop runs over this copy, so removing Acceleration mid-loop
        /// doesn't alter the collection being iterated.
        /// </summary>
        private List<BattleEntity> _buffer = new List<BattleEntity>();
        
        public TimerAccelerationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // The battle manager context is looked up by this battle's name, so each named battle
            // reads its own delta time.
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.Acceleration);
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
                // Removal happens on the frame after Duration drops to zero or below, not on the
                // frame it crosses zero.
                if (sender.acceleration.Duration <= 0)
                {
                    sender.RemoveAcceleration();
                }
                else
                {
                    // Non-units, and units in neither the move nor the attack combat state, count
                    // at rate 1. Example: a 0.02 delta with move speed rate 1.5 takes 0.03 off
                    // Duration.
                    var rate = 1f;
                    if (sender.isBattleUnit)
                    {
                        if (sender.isBattleUnitCombatStateMove)
                        {
                            rate = sender.battleUnitMoveSpeedRate.Value;
                        }
                        else if (sender.isBattleUnitCombatStateAttack)
                        {
                            // In the attack state, the skill speed rate applies while a skill is
                            // in use; otherwise the attack speed rate applies.
                            if (sender.isBattleUnitUsingSkill)
                            {
                                rate = sender.battleUnitSkillSpeedRate.Value;
                            }
                            else
                            {
                                rate = sender.battleUnitAtkSpeedRate.Value;
                            }
                        }
                    }
                    
                    sender.ReplaceAcceleration(
                        sender.acceleration.Accel, 
                        sender.acceleration.Duration - di * rate
                    );
                }
            }
        }
    }
}
