using Entitas;

namespace Battle
{
    /// <summary>
    /// Counts a timer component of the battle's entities down by the battle's frame time. Values at zero or below are
    /// left as they are for the systems that react to them.
    /// </summary>
    public abstract class TimerCountdownSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        protected TimerCountdownSystem(BattleContext battleContext, IMatcher<BattleEntity> timer)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(timer);
        }

        /// <summary>The time left on e's timer.</summary>
        protected abstract float Left(BattleEntity e);

        /// <summary>Whether e's timer runs now.</summary>
        protected virtual bool Runs(BattleEntity e) => true;

        /// <summary>Sets e's timer to left, keeping its other values.</summary>
        protected abstract void CountDown(BattleEntity e, float left);

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (Left(e) <= 0f || !Runs(e))
                    continue;

                CountDown(e, Left(e) - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the active-skill cooltime of units in combat (frozen while the test freeze flag is set).
    /// </summary>
    public class TimerActiveSkillCooltimeSystem : TimerCountdownSystem
    {
        public TimerActiveSkillCooltimeSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleActiveSkillCooltime) { }

        protected override float Left(BattleEntity e) => e.battleActiveSkillCooltime.Value;
        protected override bool Runs(BattleEntity e) => e.isBattleUnit && !e.isBattleTestUnitFreezeSkillCooltime;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleActiveSkillCooltime(left);
    }

    /// <summary>
    /// Counts down the duration of damage/heal-over-time instances.
    /// </summary>
    public class TimerActiveSkillDotDurationSystem : TimerCountdownSystem
    {
        public TimerActiveSkillDotDurationSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleActiveSkillDotDuration) { }

        protected override float Left(BattleEntity e) => e.battleActiveSkillDotDuration.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleActiveSkillDotDuration(left);
    }

    /// <summary>
    /// Counts down the delay before the next enemy group's spawn list is made.
    /// </summary>
    public class TimerGroupEnemySpawnListGenSystem : TimerCountdownSystem
    {
        public TimerGroupEnemySpawnListGenSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleTimerGroupEnemySpawnListGen) { }

        protected override float Left(BattleEntity e) => e.battleTimerGroupEnemySpawnListGen.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleTimerGroupEnemySpawnListGen(left);
    }

    /// <summary>
    /// Counts down the delay before the next essence-incident enemy spawn list is made.
    /// </summary>
    public class TimerInciEscnEnemySpawnListGenSystem : TimerCountdownSystem
    {
        public TimerInciEscnEnemySpawnListGenSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleTimerInciEsncEnemySpawnListGen) { }

        protected override float Left(BattleEntity e) => e.battleTimerInciEsncEnemySpawnListGen.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleTimerInciEsncEnemySpawnListGen(left);
    }

    /// <summary>
    /// Counts down the timers of time-conditioned trigger passive effects.
    /// </summary>
    public class TimerPassiveEffectTriggerConditionSystem : TimerCountdownSystem
    {
        public TimerPassiveEffectTriggerConditionSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitPassiveEffectTriggerTimer) { }

        protected override float Left(BattleEntity e) => e.battleUnitPassiveEffectTriggerTimer.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitPassiveEffectTriggerTimer(left);
    }

    /// <summary>
    /// Counts down the delay before a unit jumps.
    /// </summary>
    public class TimerUnitJumpDelaySystem : TimerCountdownSystem
    {
        public TimerUnitJumpDelaySystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitTimerJumpDelay) { }

        protected override float Left(BattleEntity e) => e.battleUnitTimerJumpDelay.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitTimerJumpDelay(left);
    }

    /// <summary>
    /// Counts down the delay before a unit jumps back.
    /// </summary>
    public class TimerUnitReturnJumpDelaySystem : TimerCountdownSystem
    {
        public TimerUnitReturnJumpDelaySystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitTimerReturnJumpDelay) { }

        protected override float Left(BattleEntity e) => e.battleUnitTimerReturnJumpDelay.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitTimerReturnJumpDelay(left);
    }

    /// <summary>
    /// Counts down how long CARTER's skill heal effect lasts.
    /// </summary>
    public class TimerCARTERSkillEffectDurationSystem : TimerCountdownSystem
    {
        public TimerCARTERSkillEffectDurationSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitCARTERTimerSkillHealEffectDuration) { }

        protected override float Left(BattleEntity e) => e.battleUnitCARTERTimerSkillHealEffectDuration.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitCARTERTimerSkillHealEffectDuration(left);
    }

    /// <summary>
    /// Counts down the delay before KING_LANG's skill starts.
    /// </summary>
    public class TimerKING_LANGSkillStartSystem : TimerCountdownSystem
    {
        public TimerKING_LANGSkillStartSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitKING_LANGTimerSkillStart) { }

        protected override float Left(BattleEntity e) => e.battleUnitKING_LANGTimerSkillStart.Time;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitKING_LANGTimerSkillStart(left, e.battleUnitKING_LANGTimerSkillStart.Pos, e.battleUnitKING_LANGTimerSkillStart.Speed);
    }

    /// <summary>
    /// Counts down the delay before KING_LANG's skill hits.
    /// </summary>
    public class TimerKING_LANGSkillHitSystem : TimerCountdownSystem
    {
        public TimerKING_LANGSkillHitSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitKING_LANGTimerSkillHit) { }

        protected override float Left(BattleEntity e) => e.battleUnitKING_LANGTimerSkillHit.Time;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitKING_LANGTimerSkillHit(left, e.battleUnitKING_LANGTimerSkillHit.TargetEid);
    }

    /// <summary>
    /// Counts down the delay before KING_LANG returns from the skill.
    /// </summary>
    public class TimerKING_LANGSkillReturnSystem : TimerCountdownSystem
    {
        public TimerKING_LANGSkillReturnSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitKING_LANGTimerSkillReturn) { }

        protected override float Left(BattleEntity e) => e.battleUnitKING_LANGTimerSkillReturn.Time;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitKING_LANGTimerSkillReturn(left, e.battleUnitKING_LANGTimerSkillReturn.ReturnPos);
    }

    /// <summary>
    /// Counts down the delay before KING_LANG is back in place.
    /// </summary>
    public class TimerKING_LANGReturnPosSystem : TimerCountdownSystem
    {
        public TimerKING_LANGReturnPosSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitKING_LANGTimerReturnPos) { }

        protected override float Left(BattleEntity e) => e.battleUnitKING_LANGTimerReturnPos.Time;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitKING_LANGTimerReturnPos(left, e.battleUnitKING_LANGTimerReturnPos.Pos);
    }

    /// <summary>
    /// Counts down the delay before KING_LANG's skill is over.
    /// </summary>
    public class TimerKING_LANGSkillFinishedSystem : TimerCountdownSystem
    {
        public TimerKING_LANGSkillFinishedSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitKING_LANGTimerSkillFinished) { }

        protected override float Left(BattleEntity e) => e.battleUnitKING_LANGTimerSkillFinished.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitKING_LANGTimerSkillFinished(left);
    }

    /// <summary>
    /// Counts down the delay before NKAHO's skill starts.
    /// </summary>
    public class TimerNKAHOSkillStartSystem : TimerCountdownSystem
    {
        public TimerNKAHOSkillStartSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleUnitNKAHOTimerSkillStart) { }

        protected override float Left(BattleEntity e) => e.battleUnitNKAHOTimerSkillStart.Value;
        protected override void CountDown(BattleEntity e, float left) => e.ReplaceBattleUnitNKAHOTimerSkillStart(left);
    }
}
