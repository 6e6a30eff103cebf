/*
 * Runs down each enlarge status duration by the manager's frame delta. When it reaches zero or
 * below, the unit goes to the logic service's RemoveEnlarge.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;

    public class TimerUnitStatusEnlargeDurationSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _enlargeUnits;

        /// <summary>
        /// This buffer receives the group's members each frame, so the loop runs over a fixed list
        /// while enlarges are ended.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusEnlargeDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _enlargeUnits = battleContext.GetGroup(BattleMatcher.BattleUnitStatusEnlarge);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _enlargeUnits.GetEntities(_buffer))
            {
                // No speed rate is applied here, unlike the breakaway timer, so the duration drops
                // by exactly one delta per frame.
                unit.ReplaceBattleUnitStatusEnlarge(unit.battleUnitStatusEnlarge.Duration - deltaTime);

                // With a duration of 0.2 and a delta of 0.1, the status is removed on the second
                // frame, when the value reaches 0.
                if (unit.battleUnitStatusEnlarge.Duration <= 0)
                    _battleContext.LogicService.RemoveEnlarge(unit);
            }
        }
    }
}
