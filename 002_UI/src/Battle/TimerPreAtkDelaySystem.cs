/*
 * Counts down the pre-attack delay of each entity in the group, scaled by its attacker's speed.
 * Normal attacks use the attacker's attack speed rate and other modes use its skill speed rate.
 * Delays that have run out, or that are paused through the Activated flag, are left alone. The
 * flag is carried through unchanged on every update.
 */
namespace Battle
{
    using Entitas;

    public class TimerPreAtkDelaySystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;

        readonly IGroup<BattleEntity> _delays;

        public TimerPreAtkDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _delays = _battleContext.GetGroup(BattleMatcher.BattleTimerPreAtkDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var timer in _delays)
            {
                //선딜레이가 다 지났을 경우 패스
                if (timer.battleTimerPreAtkDelay.Value <= 0.0f)
                    continue;

                //선딜레이 시간이 멈춤이 아닐 경우에만 적용
                if (!timer.battleTimerPreAtkDelay.Activated)
                    continue;

                // The rate falls back to 1 when the entity has no attacker info or the attacker id
                // no longer resolves to an entity.
                var skillSpeedRate = 1f;

                if (timer.hasBattleAttackerInfo)
                {
                    BattleEntity attacker = _battleContext.GetEntityWithId(timer.battleAttackerInfo.Eid);
                    if (attacker != null)
                        skillSpeedRate = (timer.battleAttackMode.Value == GameEnums.AttackMode.Normal ? attacker.battleUnitAtkSpeedRate.Value : attacker.battleUnitSkillSpeedRate.Value);
                }

                // With a delay of 0.5, a delta of 0.1 and a rate of 2, the delay becomes 0.3. A
                // rate of 0 freezes the delay.
                timer.ReplaceBattleTimerPreAtkDelay(
                    timer.battleTimerPreAtkDelay.Value - (deltaTime * skillSpeedRate),
                    timer.battleTimerPreAtkDelay.Activated);
            }
        }
    }
}
