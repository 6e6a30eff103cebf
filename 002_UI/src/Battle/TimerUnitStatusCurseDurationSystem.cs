/*
 * Runs down each curse duration by the frame delta and asks the logic service to end the curse
 * through RemoveCurse once it reaches zero or below.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;

    public class TimerUnitStatusCurseDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _curseUnits;

        /// <summary>
        /// Receives a copy of the group's members each frame, so the loop is not walking the group
        /// while curses are ended.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusCurseDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _curseUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusCurse);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _curseUnits.GetEntities(_buffer))
            {
                // Every cursed unit is decremented, whatever its current value.
                unit.ReplaceBattleUnitStatusCurse(unit.battleUnitStatusCurse.Duration - deltaTime);

                // The replaced value is tested: 0.3 after a 0.3 delta reaches 0, so the curse ends
                // in that same frame.
                if (unit.battleUnitStatusCurse.Duration <= 0)
                    _battleContext.LogicService.RemoveCurse(unit);
            }
        }
    }
}
