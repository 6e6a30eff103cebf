/*
 * Decrements the generic Timer component of each matching entity by the manager's frame delta
 * until it reaches zero or below.
 */
namespace Battle
{
    using System.Collections.Generic;
    using Entitas;


    public class TimerSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _timers;

        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.Timer);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            // The loop walks a snapshot held in _buffer rather than the live group.
            foreach (var timer in _timers.GetEntities(_buffer))
                if ((float)timer.timer.Value > 0)
                    timer.ReplaceTimer(timer.timer.Value - _battleManagerContext.btlMgrDeltaTime.Value);
        }
    }
}
