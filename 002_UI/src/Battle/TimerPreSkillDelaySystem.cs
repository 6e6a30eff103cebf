/*
 * Counts down each entity's pre-skill delay by its attacker's skill speed rate. Non-pausable
 * attackers use the manager's UntouchedValue delta instead of the regular Value.
 */
namespace Battle
{
    using Entitas;

    public class TimerPreSkillDelaySystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        readonly IGroup<BattleEntity> _delays;

        public TimerPreSkillDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerPreSkillDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            foreach (var timer in _delays)
            {
                // The delta is read inside the loop because it is overwritten per entity below.
                // Reading it once outside would carry one attacker's scaled delta into the next
                // entity.
                var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

                if (timer.battleTimerPreSkillDelay.Value <= 0f)   //선딜레이가 다 지났을 경우 패스
                    continue;

                BattleEntity attacker = _battleContext.GetEntityWithId(timer.battleAttackerInfo.Eid);
                // If the attacker cannot be found, the plain frame delta is subtracted.
                if (attacker != null)
                {
                    if (attacker.isBattleUnitNonPausable)
                        deltaTime = _battleManagerContext.btlMgrDeltaTime.UntouchedValue;

                    // A delta of 0.1 with a skill speed rate of 1.5 subtracts 0.15 from the delay.
                    deltaTime *= attacker.battleUnitSkillSpeedRate.Value;
                }

                timer.ReplaceBattleTimerPreSkillDelay(timer.battleTimerPreSkillDelay.Value - deltaTime);
            }
        }
    }
}
