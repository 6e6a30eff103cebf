/*
 * Advances the timer of each unit's current attack sequence step, scaled by attack speed or skill
 * speed. Each frame, every entry with positive Duration loses delta times the chosen rate, and
 * Index and IsSkill are kept as they are. Entries at zero or below are skipped and nothing is
 * removed.
 */
namespace Battle
{
    using Entitas;
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class TimerAttackSequenceSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _delays;
        
        public TimerAttackSequenceSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.BattleUnitAttackSequence);
        }

        public void Execute()
        {
	        if (_battleContext.isReadyToDeactivate)
	        {
		        return;
	        }
	        
            var di = _battleManagerContext.btlMgrDeltaTime.Value;
            foreach (var sender in _delays)
            {
                if (sender.battleUnitAttackSequence.Duration <= 0)
                {
                    // An expired step stays on the entity untouched.
                    continue;
                }
                // IsSkill picks the rate: a skill step with skill speed rate 2 and a 0.02 delta
                // loses 0.04; a normal step uses the attack speed rate.
                var rate = sender.battleUnitAttackSequence.IsSkill ? sender.battleUnitSkillSpeedRate.Value : sender.battleUnitAtkSpeedRate.Value;
                sender.ReplaceBattleUnitAttackSequence(sender.battleUnitAttackSequence.Index, sender.battleUnitAttackSequence.Duration - di * rate, sender.battleUnitAttackSequence.IsSkill);
            }
        }
    }
}
