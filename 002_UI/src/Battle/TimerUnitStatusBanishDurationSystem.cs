/*
 * Decrements each banish status duration by the frame delta. When it reaches zero or below,
 * RemoveBanish is called through the logic service.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;

    public class TimerUnitStatusBanishDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _banishUnits;

        /// <summary>
        /// Filled with the group's current members each frame, so ending a banish in the middle of
        /// the loop does not alter the list being walked.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusBanishDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _banishUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusBanish);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _banishUnits.GetEntities(_buffer))
            {
                unit.ReplaceBattleUnitStatusBanish(unit.battleUnitStatusBanish.Duration - deltaTime);

                // The updated duration is checked: 0.5 after two frames of 0.25 reaches exactly 0
                // and is removed on the second frame.
                if (unit.battleUnitStatusBanish.Duration <= 0)
                    _battleContext.LogicService.RemoveBanish(unit);
            }
        }
    }
}
