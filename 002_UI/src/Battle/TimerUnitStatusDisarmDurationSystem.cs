/*
 * Runs down each disarm duration by the frame delta and, once it reaches zero or below, passes the
 * unit to the logic service's RemoveDisarm.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;

    public class TimerUnitStatusDisarmDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _disarmUnits;

        /// <summary>
        /// Reused as the snapshot target every frame, so ending a disarm inside the loop does not
        /// disturb the iteration.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusDisarmDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _disarmUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusDisarm);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _disarmUnits.GetEntities(_buffer))
            {
                // The duration is decremented with no lower bound, so it can go negative before
                // the check below.
                unit.ReplaceBattleUnitStatusDisarm(unit.battleUnitStatusDisarm.Duration - deltaTime);

                // This checks the new value: 0.08 minus 0.1 gives -0.02, which is at or below zero
                // and triggers RemoveDisarm.
                if (unit.battleUnitStatusDisarm.Duration <= 0)
                    _battleContext.LogicService.RemoveDisarm(unit);
            }
        }
    }
}
