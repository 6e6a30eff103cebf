/*
 * Counts down each unit's aggro-change timer by the battle manager's delta time every frame. The
 * count pauses while the unit's active skill is triggered and stops once the timer reaches zero or
 * below. Each replace is what AggroChangeByTimeSystem reacts to when the value crosses zero.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.Systems
{
    public class TimerAggroChangeByTimeSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        
        IGroup<BattleEntity> _timers;
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerAggroChangeByTimeSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitAIAggroChangeTime);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;
            
            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _timers.GetEntities(_buffer))
            {
                // Expired timers are not decremented again, so only one replace at or below zero
                // occurs until the timer is set anew.
                if (timer.battleUnitAIAggroChangeTime.Value <= 0f)
                    continue;
                
                // The timer is paused, not reset: it resumes from the same value once the skill is
                // no longer triggered.
                if (_battleContext.LogicService.IsActiveSkillTriggered(timer))
                    continue;
                
                timer.ReplaceBattleUnitAIAggroChangeTime(timer.battleUnitAIAggroChangeTime.Value - deltaTime);
            }
        }
    }
}
