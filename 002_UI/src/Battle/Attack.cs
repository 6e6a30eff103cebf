/*
 * Resolves attack and heal entities once their pre-attack delay or their flight timer runs down,
 * through Entitas systems that each pick one kind of attack with a collector and a filter. Each
 * resolving system calls LogicService to run the attack's logic extension, apply a single-target,
 * splash, penetration or heal result, and then destroy the attack entity. Entities with no attack
 * action ID read their shape from their own components, while the systems derived from
 * NewAttackResultSystem read it from the AttackAction game-data record chosen by that ID. For
 * curve-fire, drop-fire and curve-fire-heal projectiles, TimerMissileActivationSystem adds a Timer
 * when the pre-attack delay reaches zero, and the Timer then drives the result systems.
 * Penetration entities get their Speed from PenetrationAttackStartSystem and are then polled every
 * frame by PenetrationAttackResultSystem, which hits units in a narrow band around the entity's x
 * position.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using Utilities;

namespace Battle
{
    /// <summary>
    /// Resolves melee attacks that have no attack action ID once their pre-attack delay reaches
    /// zero. NewMeleeAttackResultSystem uses the same filter but requires an action ID, so between
    /// them the two systems split melee entities with no overlap.
    /// </summary>
    public class MeleeAttackResultSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public MeleeAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Reacts each time the pre-attack delay component is added or replaced, for example as
            // it counts down. Filter then keeps only the entities whose delay is at or below zero.
            return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.isBattleMeleeAttack &&
                   entity.hasBattleAttackerInfo &&
                   entity.hasBattleTargetInfo &&
                   entity.hasBattleTimerPreAtkDelay &&
                   entity.battleTimerPreAtkDelay.Value <= 0f &&
                   !entity.hasBattleAttackActionID;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // An attack whose activation is not available is only flagged destroyed, so no
                // result is applied and DestoryAttackEntity is not called for it.
                if (!_battleContext.LogicService.IsAttackActivationAvail(e))
                    e.isBattleDestroyed = true;
                else
                {
                    // The logic extension runs before the target is looked up and before any
                    // result is applied, which is the same order the other result systems in this
                    // file use.
                    _battleContext.LogicService.ActivateAttackLogicExtension(e);
                    var targetE = _battleContext.LogicService.GetAttackTargetEntityForAttackResult(e);

                    //自定义：单体转范围
                    if (e.hasBattleSingleAtkToSplashAtkInfo)
                    {
                        var radius = e.battleSingleAtkToSplashAtkInfo.Radius;
                        var yRadius = e.battleSingleAtkToSplashAtkInfo.YRadius;
                        var targetPos = _battleContext.LogicService.GetSplashTargetPos(e);
                        _battleContext.LogicService.ProcessSplashAttackResult(e, radius, yRadius, targetPos);
                    }
                    else //单体攻击
                        _battleContext.LogicService.ProcessSingleAttackResult(e, targetE);

                    // Reached only on the available path, after the single or splash result has
                    // been applied.
                    _battleContext.LogicService.DestoryAttackEntity(e);
                }
            }
        }
    }

    /// <summary>
    /// Shared resolver for attacks that carry an attack action ID, where the AttackAction record
    /// for that ID decides between single, splash and penetration handling. Its own trigger and
    /// filter select nothing, so the derived systems below supply the collectors and filters that
    /// feed Execute.
    /// </summary>
    public class NewAttackResultSystem : ReactiveSystem<BattleEntity>
    {
        protected BattleContext _battleContext;

        public NewAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return null;
        }

        protected override bool Filter(BattleEntity entity)
        {
            return false;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                _battleContext.LogicService.ActivateAttackLogicExtension(e);
                // The attacker entity is looked up by ID. Only the penetration branch uses it, to
                // decide which CreatePenetrationAttackEntity overload to call.
                var sourceE = _battleContext.GetEntityWithId(e.battleAttackerInfo.Eid);
                var targetE = _battleContext.LogicService.GetAttackTargetEntityForAttackResult(e);
                // The action ID is present here because every derived Filter requires
                // hasBattleAttackActionID.
                var data = Contexts.GameData.Get<AttackAction>(e.battleAttackActionID.Value);

                switch (data.Type)
                {
                    case AttackActionType.SINGLE:
                        _battleContext.LogicService.ProcessSingleAttackResult(e, targetE);
                        break;
                    case AttackActionType.SPLASH:
                        var radius = data.splashRadius_s;
                        var yRadius = data.splashYRadius_s;
                        var effectRange = data.SplashRangeType;
                        // The splash centre is derived from the record's SplashRangeType and
                        // radius. By contrast, the component-driven systems use
                        // GetSplashTargetPos.
                        var targetPos = _battleContext.LogicService.GetRangeTargetPosByEffectRangeType(e, effectRange, radius);
                        _battleContext.LogicService.ProcessSplashAttackResult(e, radius, yRadius, targetPos);
                        break;
                    case AttackActionType.PENETRATION:
                        var speed = data.peneSpeed_s; //速度
                        var distance = data.peneDist_s; //距离（穿透及根据速度来飞行一定时间，时间到后销毁）
                        // Penetration does not damage anything here. Instead it opens a new attack
                        // group for the attacker with AttackSuspendFlag.None and spawns a separate
                        // penetration entity in that group, and this entity is then destroyed like
                        // the other branches.
                        var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(e.battleAttackerInfo.Eid, AttackSuspendFlag.None);
                        // If the attacker is still in combat, the live attacker entity is passed;
                        // otherwise the stored attacker-info component is passed instead.
                        if (_battleContext.LogicService.IsBtlUnitInCombat(sourceE))
                        {
                            // The entity aims at the target's current position while the target is
                            // in combat, and otherwise at the last position recorded in the target
                            // info. The attack mode falls back to Origin when the entity has no
                            // attack-mode component.
                            _battleContext.LogicService.CreatePenetrationAttackEntity(sourceE,
                                attackGroupE.id.Value,
                                _battleContext.LogicService.IsBtlUnitInCombat(targetE) ? targetE.position.Value : e.battleTargetInfo.LastPosition,
                                speed, distance, 0f,
                                e.hasBattleAttackMode ? e.battleAttackMode.Value : AttackMode.Origin, 1, true
                            );
                        }
                        else
                        {
                            _battleContext.LogicService.CreatePenetrationAttackEntity(e.battleAttackerInfo,
                                attackGroupE.id.Value,
                                _battleContext.LogicService.IsBtlUnitInCombat(targetE) ? targetE.position.Value : e.battleTargetInfo.LastPosition,
                                speed, distance, 0f,
                                e.hasBattleAttackMode ? e.battleAttackMode.Value : AttackMode.Origin, 1, true
                            );
                        }


                        break;
                    default:
                        // Any other action type throws out of Execute, so the entities after it in
                        // the list are not processed in that call.
                        throw new System.ArgumentOutOfRangeException();
                }
                // Runs for each handled type, after the type-specific result and before the entity
                // is destroyed.
                _battleContext.LogicService.ProcessAttackActionFeaturesWithNoAttackFollow(e);
                _battleContext.LogicService.DestoryAttackEntity(e);
            }
        }
    }

    /// <summary>
    /// Resolves follow-fire attacks that carry an action ID, reacting whenever the follow-fire
    /// component is added or replaced.
    /// </summary>
    public class NewFollowFireAttackResultSystem : NewAttackResultSystem
    {
        public NewFollowFireAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFollowFireAttack);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // An entity whose TargetHit flag is false is skipped. It comes back only if the
            // component is replaced again with TargetHit set to true.
            return entity.hasBattleFollowFireAttack && entity.battleFollowFireAttack.TargetHit && entity.hasBattleAttackActionID;
        }
    }

    /// <summary>
    /// Melee counterpart of MeleeAttackResultSystem for entities that do carry an attack action ID.
    /// </summary>
    public class NewMeleeAttackResultSystem : NewAttackResultSystem
    {
        public NewMeleeAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.isBattleMeleeAttack &&
                   entity.hasBattleAttackerInfo &&
                   entity.hasBattleTargetInfo &&
                   entity.hasBattleTimerPreAtkDelay &&
                   entity.battleTimerPreAtkDelay.Value <= 0f &&
                   entity.hasBattleAttackActionID;
        }
    }

    /// <summary>
    /// Resolves curve-fire and drop-fire missiles that carry an action ID once the flight timer
    /// added by TimerMissileActivationSystem has run out.
    /// </summary>
    public class NewTimerMissileAttackResultSystem : NewAttackResultSystem
    {
        public NewTimerMissileAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // The collector needs both Timer and attacker info, so every replacement of the Timer
            // while it counts down re-triggers the check.
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleAttackerInfo));
        }

        protected override bool Filter(BattleEntity entity)
        {
            if (entity.hasBattleCurveFireAttack || entity.hasBattleDropFireAttack)
                if (entity.hasBattleAttackerInfo && entity.hasBattleTargetInfo && entity.hasBattleAttackActionID && entity.hasTimer)
                    return entity.timer.Value <= 0f;

            return false;
        }
    }

    /// <summary>
    /// On expiry of the flight timer, heals the target or the allied units in an x-range, for
    /// curve-fire heals and for entities flagged isBattleCarmelitaHeal.
    /// </summary>
    public class NewCurveFireHealResultSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public NewCurveFireHealResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleAttackerInfo));
        }

        protected override bool Filter(BattleEntity entity)
        {
            if (entity.hasBattleCurveFireHeal ||
                entity.isBattleCarmelitaHeal)
                if (entity.hasBattleAttackerInfo && entity.hasBattleTargetInfo && entity.hasBattleAttackActionID && entity.hasTimer)
                    return entity.timer.Value <= 0f;

            return false;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                _battleContext.LogicService.ActivateAttackLogicExtension(e);
                var targetE = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

                // The heal is dropped when the target no longer exists, is out of combat, or is a
                // portal. In that case the entity is only flagged destroyed, with no missile
                // result and no action features.
                if (targetE == null || !_battleContext.LogicService.IsBtlUnitInCombat(targetE) || targetE.isBattlePortal)
                {
                    e.isBattleDestroyed = true;
                    continue;
                }

                var data = Contexts.GameData.Get<AttackAction>(e.battleAttackActionID.Value);

                switch (data.Type)
                {
                    case AttackActionType.SINGLE:
                        if (!_battleContext.LogicService.IsBtlUnitInCombat(targetE)) //非战斗状态不受影响
                        {
                            e.ReplaceBattleMissileResult(false, false, e.hasBattleAttackMode && e.battleAttackMode.Value != AttackMode.Origin);
                            _battleContext.LogicService.DestoryAttackEntity(e);
                            continue;
                        }

                        _battleContext.LogicService.ProcessHealByHealEntity(e, targetE);

                        _battleContext.LogicService.ProcessAttackActionFeaturesToTarget(e, targetE, true);
                        break;
                    case AttackActionType.SPLASH:
                        var radius = data.splashRadius_s;
                        var effectRange = data.SplashRangeType;

                        // excludeFromE stays null unless the entity is flagged
                        // isBattleSplashExcludeTarget, in which case the primary target is left
                        // out of the splash heal.
                        BattleEntity excludeFromE = null;
                        var pGroup = _battleContext.GetGroup(BattleMatcher.BattleUnit);
                        if (e.hasBattleTargetInfo && e.isBattleSplashExcludeTarget) //不作用于，未来可能扩展，暂时保留
                            excludeFromE = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

                        var targetPos = _battleContext.LogicService.GetRangeTargetPosByEffectRangeType(e, effectRange, radius);
                        // Test builds also spawn an entity that records the area at targetPos with
                        // this radius.
                        if (Build.IsTestBuild)
                            _battleContext.CreateEntity().AddBattleTestEffectiveArea(targetPos, radius, 0f);

                        // Only x is tested: a unit qualifies when the span from its x minus its
                        // radius to its x plus its radius overlaps minX..maxX. For example, radius
                        // 2 at X=10 gives 8..12; a unit at 13.5 with radius 1 spans 12.5..14.5 and
                        // is missed, while one at 12.8 spans 11.8..13.8 and is healed.
                        var minX = targetPos.X - radius;
                        var maxX = targetPos.X + radius;
                        // 通过x坐标筛选出指定一段范围内的单位
                        foreach (var p in pGroup)
                            if (p.battleTeam.Value == e.battleAttackerInfo.Team)
                                if (_battleContext.LogicService.IsBtlUnitInCombat(p)) //非战斗状态不受影响
                                    if (excludeFromE != p)
                                        if (p.position.Value.X + p.battleUnitPropertyRadius.Value >= minX &&
                                            p.position.Value.X - p.battleUnitPropertyRadius.Value <= maxX)
                                        {
                                            _battleContext.LogicService.ProcessHealByHealEntity(e, p);
                                            _battleContext.LogicService.ProcessAttackActionFeaturesToTarget(e, p, true);
                                        }

                        break;
                    // A penetration action applies no heal here but still goes through the missile
                    // result, the features and the destroy steps below.
                    case AttackActionType.PENETRATION:

                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }

                // The third value is true only when an attack-mode component exists and its value
                // is something other than Origin.
                e.ReplaceBattleMissileResult(false, false, e.hasBattleAttackMode && e.battleAttackMode.Value != AttackMode.Origin);
                _battleContext.LogicService.ProcessAttackActionFeaturesWithNoAttackFollow(e);
                _battleContext.LogicService.DestoryAttackEntity(e);
            }
        }
    }

    /// <summary>
    /// Polled every frame rather than reacting to changes. Each active penetration entity damages
    /// the matching units within _EFF_RADIUS of its x, and it records each unit it hits so that the
    /// same unit is not hit again by that entity.
    /// </summary>
    public class
        PenetrationAttackResultSystem : IExecuteSystem
    {
        private BattleContext _battleContext;
        private IGroup<BattleEntity> _units;
        private IGroup<BattleEntity> _peneAtks;
        /// <summary>
        /// Reused list that receives a snapshot of the group on each frame, so that changes to the
        /// group during the loop do not disturb the iteration.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();
        /// <summary>
        /// Half-width of the hit band around the entity's x; at X=5 the band runs from 4.5 to 5.5.
        /// </summary>
        private const float _EFF_RADIUS = 0.5f;

        public PenetrationAttackResultSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
            _peneAtks = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattlePenetrationAttack));
        }

        public void Execute()
        {
            // Once the context is flagged ready to deactivate, no penetration hits are processed.
            if (_battleContext.isReadyToDeactivate) return;
            foreach (var e in _peneAtks.GetEntities(_buffer))
            {
                // Decides which units can be hit. With no effect-type component it picks units on
                // other teams; ALLY picks the attacker's team; ENEMY picks other teams; any other
                // value picks none.
                System.Func<BattleEntity, bool> FuncIsUnitTarget = (unitE) =>
                {
                    if (!e.hasBattleNonTargetAttackEffectType)
                        return unitE.battleTeam.Value != e.battleAttackerInfo.Team;
                    if (e.battleNonTargetAttackEffectType.Value == EffectTarget.ALLY)
                        return unitE.battleTeam.Value == e.battleAttackerInfo.Team;
                    if (e.battleNonTargetAttackEffectType.Value == EffectTarget.ENEMY)
                        return unitE.battleTeam.Value != e.battleAttackerInfo.Team;
                    return false;
                };

                // The entity waits until its pre-attack delay has been activated and has counted
                // down to zero or below.
                if (e.battleTimerPreAtkDelay.Value > 0f || !e.battleTimerPreAtkDelay.Activated) continue;
                // An entity that has a travel distance does not hit anything until
                // PenetrationAttackStartSystem has given it Speed. An entity with no distance
                // component goes ahead without Speed.
                if (e.hasBattlePeneAttackDistance && !e.hasSpeed) continue;
                // Unlike the reactive systems, this runs on every frame the entity is active, not
                // once per entity.
                _battleContext.LogicService.ActivateAttackLogicExtension(e);

                var minX = e.position.Value.X - _EFF_RADIUS;
                var maxX = e.position.Value.X + _EFF_RADIUS;

                // 通过x坐标筛选出指定一段范围内的单位
                foreach (var p in _units.AsEnumerable())
                    if (FuncIsUnitTarget(p))
                        if (p.isBattleUnitStateCombat && _battleContext.LogicService.IsBtlUnitInCombat(p)) //非战斗状态不受影响
                            if (!e.battlePenetrationAttack.HitUnitEIDs.Contains(p.id.Value)) //没有命中过
                                if (!e.hasBattlePenetrationAttackOnlyForUnitEids ||
                                    e.battlePenetrationAttackOnlyForUnitEids.List.Contains(p.id.Value)) //是指定单位才生效
                                    if (!e.hasBattlePenetrationAttackExcludeUnitEids ||
                                        !e.battlePenetrationAttackExcludeUnitEids.List.Contains(p.id.Value)) //不是排除单位
                                        if (p.position.Value.X + p.battleUnitPropertyRadius.Value >= minX &&
                                            p.position.Value.X - p.battleUnitPropertyRadius.Value <= maxX)
                                        {
                                            // After the hit, the unit's ID is appended to
                                            // HitUnitEIDs and the component is replaced, so that
                                            // later frames skip this unit and any collector
                                            // watching the component is notified.
                                            _battleContext.LogicService.ProcessSingleAttackResult(e, p);
                                            var hitUnitEids = e.battlePenetrationAttack.HitUnitEIDs;
                                            hitUnitEids.Add(p.id.Value);
                                            e.ReplaceBattlePenetrationAttack(hitUnitEids);
                                        }
            }
        }
    }

    /// <summary>
    /// Starts a penetration entity moving once its pre-attack delay is activated and reaches zero,
    /// using the speed stored in its distance component.
    /// </summary>
    public class
        PenetrationAttackStartSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public PenetrationAttackStartSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattlePenetrationAttack &&
                   entity.hasBattlePeneAttackDistance &&
                   entity.hasBattleTimerPreAtkDelay &&
                   entity.battleTimerPreAtkDelay.Activated &&
                   entity.battleTimerPreAtkDelay.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                e.AddSpeed(e.battlePeneAttackDistance.Speed);
            }
        }
    }

    /// <summary>
    /// Resolves splash attacks once their pre-attack delay is activated and reaches zero. It
    /// damages around GetSplashTargetPos using the radius and Y radius from the splash component,
    /// runs the attack's action features, then destroys the entity.
    /// </summary>
    public class SplashAttackResultSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        private IGroup<BattleEntity> _units;

        public SplashAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleSplashAttack &&
               entity.hasBattleAttackerInfo &&
               (entity.hasBattleTargetInfo || entity.hasPosition) &&
               entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0 &&
               entity.battleTimerPreAtkDelay.Activated;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                _battleContext.LogicService.ActivateAttackLogicExtension(e);
                var targetPos = _battleContext.LogicService.GetSplashTargetPos(e);

                _battleContext.LogicService.ProcessSplashAttackResult(e, e.battleSplashAttack.Radius, e.battleSplashAttack.YRadius, targetPos);
                _battleContext.LogicService.ProcessAttackActionFeaturesWithNoAttackFollow(e);

                _battleContext.LogicService.DestoryAttackEntity(e);
            }
        }
    }

    /// <summary>
    /// Fires curve-fire, drop-fire and curve-fire-heal projectiles that have not fired yet. When
    /// the pre-attack delay reaches zero it adds a Timer holding the flight time, and the
    /// timer-based result systems then resolve the projectile when that Timer reaches zero.
    /// </summary>
    public class TimerMissileActivationSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public TimerMissileActivationSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            if (entity.hasBattleCurveFireAttack || entity.hasBattleDropFireAttack || entity.hasBattleCurveFireHeal)
                if (entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Activated)
                    if (!entity.isBattleFiredMissile)
                        return true;

            return false;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var bulletE in entities)
            {
                // Activation is checked on every delay update, even while the delay is still above
                // zero, so an unavailable projectile is destroyed before it fires.
                if (!_battleContext.LogicService.IsAttackActivationAvail(bulletE))
                    bulletE.isBattleDestroyed = true;
                else if (bulletE.battleTimerPreAtkDelay.Value <= 0f)
                {
                    // The flight time comes from the first component present among curve fire,
                    // drop fire and curve-fire heal; 0.7 stands only when none of them is present.
                    var flyingTime = 0.7f;
                    if (bulletE.hasBattleCurveFireAttack) flyingTime = bulletE.battleCurveFireAttack.FlyingTime;
                    else if (bulletE.hasBattleDropFireAttack) flyingTime = bulletE.battleDropFireAttack.FlyingTime;
                    else if (bulletE.hasBattleCurveFireHeal) flyingTime = bulletE.battleCurveFireHeal.FlyingTime;

                    bulletE.AddTimer(flyingTime);
                    // Marking the projectile as fired makes Filter reject its later delay updates,
                    // so AddTimer runs once per projectile.
                    bulletE.isBattleFiredMissile = true;
                }
            }
        }
    }

    /// <summary>
    /// Resolves curve-fire and drop-fire missiles that have no attack action ID when their Timer
    /// reaches zero; NewTimerMissileAttackResultSystem handles the ones that have an ID.
    /// </summary>
    public class TimerMissileAttackResultSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public TimerMissileAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleAttackerInfo));
        }

        protected override bool Filter(BattleEntity entity)
        {
            if (entity.hasBattleCurveFireAttack || entity.hasBattleDropFireAttack)
                if (entity.hasBattleAttackerInfo && entity.hasBattleTargetInfo && !entity.hasBattleAttackActionID && entity.hasTimer) //旧的判断
                    return entity.timer.Value <= 0f;

            return false;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                _battleContext.LogicService.ActivateAttackLogicExtension(e);
                var targetE = _battleContext.LogicService.GetAttackTargetEntityForAttackResult(e);

                // Same single-to-splash conversion as MeleeAttackResultSystem: the radius comes
                // from the entity's component and the centre from GetSplashTargetPos.
                if (e.hasBattleSingleAtkToSplashAtkInfo)
                {
                    var radius = e.battleSingleAtkToSplashAtkInfo.Radius;
                    var yRadius = e.battleSingleAtkToSplashAtkInfo.YRadius;
                    var targetPos = _battleContext.LogicService.GetSplashTargetPos(e);
                    _battleContext.LogicService.ProcessSplashAttackResult(e, radius, yRadius, targetPos);
                }
                else
                    _battleContext.LogicService.ProcessSingleAttackResult(e, targetE);

                // Unlike the systems derived from NewAttackResultSystem, this one calls no
                // ProcessAttackActionFeaturesWithNoAttackFollow before destroying the entity.
                _battleContext.LogicService.DestoryAttackEntity(e);
            }

        }
    }
}
