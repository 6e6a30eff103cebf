/*
 * Runs down each shrink duration by the frame delta. Once it reaches zero or below, the unit is
 * passed to the logic service's RemoveShrink.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;

    public class TimerUnitStatusShrinkDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _shrinkUnits;

        /// <summary>
        /// Reused each frame as a fixed copy of the group, so ending a shrink mid-loop leaves the
        /// iteration intact.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusShrinkDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _shrinkUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusShrink);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _shrinkUnits.GetEntities(_buffer))
            {
                // The duration is reduced by the unscaled frame delta, and there is no check for
                // an already-expired value first.
                unit.ReplaceBattleUnitStatusShrink(unit.battleUnitStatusShrink.Duration - deltaTime);

                // A duration of 1.0 at a 0.25 delta reaches 0 on the fourth frame and is removed
                // then.
                if (unit.battleUnitStatusShrink.Duration <= 0)
                    _battleContext.LogicService.RemoveShrink(unit);
            }
        }
    }
}
