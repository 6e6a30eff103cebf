using Entitas;

namespace Battle
{
    /// <summary>
    /// Counts down the active-skill cooltime of units in combat (frozen while the test freeze flag is set) by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerActiveSkillCooltimeSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerActiveSkillCooltimeSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleActiveSkillCooltime);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleActiveSkillCooltime.Value <= 0f || !(e.isBattleUnit && !e.isBattleTestUnitFreezeSkillCooltime))
                    continue;

                e.ReplaceBattleActiveSkillCooltime(e.battleActiveSkillCooltime.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the duration of damage/heal-over-time instances by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerActiveSkillDotDurationSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerActiveSkillDotDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleActiveSkillDotDuration);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleActiveSkillDotDuration.Value <= 0f)
                    continue;

                e.ReplaceBattleActiveSkillDotDuration(e.battleActiveSkillDotDuration.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before the next enemy group's spawn list is made by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerGroupEnemySpawnListGenSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerGroupEnemySpawnListGenSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleTimerGroupEnemySpawnListGen);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleTimerGroupEnemySpawnListGen.Value <= 0f)
                    continue;

                e.ReplaceBattleTimerGroupEnemySpawnListGen(e.battleTimerGroupEnemySpawnListGen.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before the next essence-incident enemy spawn list is made by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerInciEscnEnemySpawnListGenSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerInciEscnEnemySpawnListGenSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleTimerInciEsncEnemySpawnListGen);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleTimerInciEsncEnemySpawnListGen.Value <= 0f)
                    continue;

                e.ReplaceBattleTimerInciEsncEnemySpawnListGen(e.battleTimerInciEsncEnemySpawnListGen.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the timers of time-conditioned trigger passive effects by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerPassiveEffectTriggerConditionSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerPassiveEffectTriggerConditionSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitPassiveEffectTriggerTimer);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitPassiveEffectTriggerTimer.Value <= 0f)
                    continue;

                e.ReplaceBattleUnitPassiveEffectTriggerTimer(e.battleUnitPassiveEffectTriggerTimer.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before a unit jumps by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerUnitJumpDelaySystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerUnitJumpDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitTimerJumpDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitTimerJumpDelay.Value <= 0f)
                    continue;

                e.ReplaceBattleUnitTimerJumpDelay(e.battleUnitTimerJumpDelay.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before a unit jumps back by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerUnitReturnJumpDelaySystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerUnitReturnJumpDelaySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitTimerReturnJumpDelay);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitTimerReturnJumpDelay.Value <= 0f)
                    continue;

                e.ReplaceBattleUnitTimerReturnJumpDelay(e.battleUnitTimerReturnJumpDelay.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down how long CARTER's skill heal effect lasts by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerCARTERSkillEffectDurationSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerCARTERSkillEffectDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitCARTERTimerSkillHealEffectDuration);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitCARTERTimerSkillHealEffectDuration.Value <= 0f)
                    continue;

                e.ReplaceBattleUnitCARTERTimerSkillHealEffectDuration(e.battleUnitCARTERTimerSkillHealEffectDuration.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before KING_LANG's skill starts by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerKING_LANGSkillStartSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerKING_LANGSkillStartSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitKING_LANGTimerSkillStart);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitKING_LANGTimerSkillStart.Time <= 0f)
                    continue;

                e.ReplaceBattleUnitKING_LANGTimerSkillStart(e.battleUnitKING_LANGTimerSkillStart.Time - dt, e.battleUnitKING_LANGTimerSkillStart.Pos, e.battleUnitKING_LANGTimerSkillStart.Speed);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before KING_LANG's skill hits by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerKING_LANGSkillHitSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerKING_LANGSkillHitSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitKING_LANGTimerSkillHit);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitKING_LANGTimerSkillHit.Time <= 0f)
                    continue;

                e.ReplaceBattleUnitKING_LANGTimerSkillHit(e.battleUnitKING_LANGTimerSkillHit.Time - dt, e.battleUnitKING_LANGTimerSkillHit.TargetEid);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before KING_LANG returns from the skill by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerKING_LANGSkillReturnSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerKING_LANGSkillReturnSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitKING_LANGTimerSkillReturn);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitKING_LANGTimerSkillReturn.Time <= 0f)
                    continue;

                e.ReplaceBattleUnitKING_LANGTimerSkillReturn(e.battleUnitKING_LANGTimerSkillReturn.Time - dt, e.battleUnitKING_LANGTimerSkillReturn.ReturnPos);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before KING_LANG is back in place by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerKING_LANGReturnPosSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerKING_LANGReturnPosSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitKING_LANGTimerReturnPos);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitKING_LANGTimerReturnPos.Time <= 0f)
                    continue;

                e.ReplaceBattleUnitKING_LANGTimerReturnPos(e.battleUnitKING_LANGTimerReturnPos.Time - dt, e.battleUnitKING_LANGTimerReturnPos.Pos);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before KING_LANG's skill is over by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerKING_LANGSkillFinishedSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerKING_LANGSkillFinishedSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitKING_LANGTimerSkillFinished);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitKING_LANGTimerSkillFinished.Value <= 0f)
                    continue;

                e.ReplaceBattleUnitKING_LANGTimerSkillFinished(e.battleUnitKING_LANGTimerSkillFinished.Value - dt);
            }
        }
    }

    /// <summary>
    /// Counts down the delay before NKAHO's skill starts by the battle's frame time. Values at zero or below are left as they are
    /// for the systems that react to them.
    /// </summary>
    public class TimerNKAHOSkillStartSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _timers;

        public TimerNKAHOSkillStartSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _timers = _battleContext.GetGroup(BattleMatcher.BattleUnitNKAHOTimerSkillStart);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var dt = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _timers.GetEntities())
            {
                if (e.battleUnitNKAHOTimerSkillStart.Value <= 0f)
                    continue;

                e.ReplaceBattleUnitNKAHOTimerSkillStart(e.battleUnitNKAHOTimerSkillStart.Value - dt);
            }
        }
    }

}
