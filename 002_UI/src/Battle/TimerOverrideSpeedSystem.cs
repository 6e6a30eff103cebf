/*
 * Counts down how long a speed override lasts. Once the remaining time reaches zero or below, it
 * strips both the override and its timer from the entity.
 */
namespace Battle
{
    using System.Collections.Generic;
    using Entitas;

    public class TimerOverrideSpeedSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        private IGroup<BattleEntity> _delays;

        /// <summary>
        /// This list is reused each frame to snapshot the group, because removing the timer
        /// component takes the entity out of the group in the middle of the loop.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerOverrideSpeedSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.TimerOverrideSpeed);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;


            //World Timer Delta Time
            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays.GetEntities(_buffer))
            {
                // Expired values are not skipped, so every member is decremented: 0.2 minus 0.25
                // gives -0.05, which triggers removal in the same frame.
                var remainTime = (float)timer.timerOverrideSpeed.Value - deltaTime;

                // The remaining time is stored first and tested afterwards, so the timer still
                // holds its final value when removal runs.
                timer.ReplaceTimerOverrideSpeed(remainTime);

                if (remainTime <= 0f)
                {
                    timer.RemoveOverrideSpeed();

                    timer.RemoveTimerOverrideSpeed();
                }
            }
        }
    }
}
