/*
 * Counts down the breakaway status scaled by the unit's skill speed rate. Once it reaches zero or
 * below, the component is removed from the unit directly rather than through the logic service.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;
    
    public class TimerUnitStatusBreakawayDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        /// <summary>
        /// Holds the per-frame snapshot of the group. It is needed because the removal below takes
        /// units out of the group mid-loop.
        /// </summary>
        readonly private List<BattleEntity> _buffer = new List<BattleEntity>();

        IGroup<BattleEntity> _breakawayUnits;

        public TimerUnitStatusBreakawayDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _breakawayUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusBreakaway);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _breakawayUnits.GetEntities(_buffer))
            {
                // A duration of 1.0 with a delta of 0.1 and a skill speed rate of 2 gives 0.8. A
                // rate of 0 stops the countdown.
                unit.ReplaceBattleUnitStatusBreakaway(unit.battleUnitStatusBreakaway.Duration - deltaTime * unit.battleUnitSkillSpeedRate.Value);

                // Removing the component ends the status at once, with no further call made here.
                if (unit.battleUnitStatusBreakaway.Duration <= 0)
                {
                    unit.RemoveBattleUnitStatusBreakaway();
                }                
            }
        }
    }
}
