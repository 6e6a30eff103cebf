/*
 * Runs down each shackle duration by the frame delta and ends the status through the logic
 * service's RemoveShackle once it reaches zero or below.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;

    public class TimerUnitStatusShackleDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _shackleUnits;

        /// <summary>
        /// The group is copied here each frame before the loop, so removal calls cannot change the
        /// list being iterated.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusShackleDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _shackleUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusShackle);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _shackleUnits.GetEntities(_buffer))
            {
                // Every shackled unit is decremented each frame, and a value that is already
                // non-positive keeps falling.
                unit.ReplaceBattleUnitStatusShackle(unit.battleUnitStatusShackle.Duration - deltaTime);

                // Because the test uses the replaced duration, 0.04 with a delta of 0.05 becomes
                // -0.01 and is removed at once.
                if (unit.battleUnitStatusShackle.Duration <= 0)
                    _battleContext.LogicService.RemoveShackle(unit);
            }
        }
    }
}
