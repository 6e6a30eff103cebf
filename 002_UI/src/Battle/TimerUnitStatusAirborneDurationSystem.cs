/*
 * Runs down each airborne status duration by the frame delta. Once the duration reaches zero or
 * below, the unit is handed to the logic service's RemoveAirborne.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;

    public class TimerUnitStatusAirborneDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _airborneUnits;

        /// <summary>
        /// This snapshot list is reused each frame, because ending the status may change the group
        /// while it is being walked.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusAirborneDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _airborneUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusAirborne);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _airborneUnits.GetEntities(_buffer))
            {
                // Unlike the delay timers, there is no skip at zero, so every airborne unit is
                // decremented every frame.
                unit.ReplaceBattleUnitStatusAirborne(unit.battleUnitStatusAirborne.Duration - deltaTime);

                // The duration is read after the replace, so the new value is tested: 0.05 minus
                // 0.1 gives -0.05 and ends the status this frame.
                if (unit.battleUnitStatusAirborne.Duration <= 0)
                    _battleContext.LogicService.RemoveAirborne(unit);
            }
        }
    }
}
