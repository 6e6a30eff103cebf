/*
 * Counts down the delay stored in each entity's teleporter component and stops once the delay
 * reaches zero or below. The target Position is carried over unchanged each time.
 */
namespace Battle
{
    using System.Collections.Generic;
    using Entitas;

    public class TimerTeleporterDelaySystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;

        IGroup<BattleEntity> _delays;

        /// <summary>
        /// Holds the group snapshot taken each frame, so the loop runs over a fixed list.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerTeleporterDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleUnitTeleporter);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var delay in _delays.GetEntities(_buffer))
            {
                if (delay.battleUnitTeleporter.Delay <= 0f)
                    continue;

                // The component is replaced whole, so Position is passed back to keep it. A delay
                // of 0.3 with a delta of 0.1 becomes 0.2.
                delay.ReplaceBattleUnitTeleporter(delay.battleUnitTeleporter.Delay - deltaTime, delay.battleUnitTeleporter.Position);
            }
        }
    }
}
