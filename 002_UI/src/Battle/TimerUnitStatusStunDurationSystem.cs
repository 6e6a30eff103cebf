/*
 * Runs down each stun duration by the manager's frame delta and ends the stun through the logic
 * service's RemoveStun once it reaches zero or below.
 */
namespace Battle
{
    using System.Collections.Generic;
    using Entitas;
    

    public class TimerUnitStatusStunDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _stunUnits;

        /// <summary>
        /// Receives the group's members every frame, so the loop runs over a copy while stuns are
        /// being ended.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusStunDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _stunUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusStun);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _stunUnits.GetEntities(_buffer))
            {
                // There is no skip for already-expired values, so every stunned unit is
                // decremented each frame.
                unit.ReplaceBattleUnitStatusStun(unit.battleUnitStatusStun.Duration - deltaTime);

                // The replaced duration is tested: 0.6 after a 0.1 delta becomes 0.5 and the stun
                // stays on.
                if (unit.battleUnitStatusStun.Duration <= 0)
                    _battleContext.LogicService.RemoveStun(unit);
            }
        }
    }
}
