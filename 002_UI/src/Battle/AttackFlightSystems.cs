/*
 * Drives ranged attack entities in a battle context from launch to landing: following projectiles,
 * curved heals, fixed-destination missiles and BEATRICE's anchor. Reactive systems fire an attack
 * once its pre-attack delay reaches zero, or mark it destroyed when LogicService refuses
 * activation. Per-frame execute systems move fired entities by the battle manager's delta time.
 * Further reactive systems then resolve the hit or heal and destroy the entity. The stages hand an
 * entity on only through its components: isBattleFiredMissile, TargetHit, Timer and the anchor
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameEnums;
using Vector2 = System.Numerics.Vector2;

namespace Battle
{
    /// <summary>
    /// A following projectile is fired when its pre-attack delay has run out: it starts at the attacker and
    /// flies (FollowMissileMoveSystem) toward its target.
    /// </summary>
    public class FollowFireActivationSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public FollowFireActivationSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // The collector picks up the entity each time either component is added or replaced,
            // so it may be collected on many frames while the delay counts down; Filter decides
            // when it actually fires.
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.BattleFollowFireAttack, BattleMatcher.BattleTimerPreAtkDelay));
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Requiring a delay at or below zero and no fired flag makes the projectile fire once,
            // even if it is collected again later.
            return entity.hasBattleFollowFireAttack && entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0f
                && !entity.isBattleFiredMissile && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // When activation is refused, the entity is only flagged destroyed, never fired,
                // so the move system never picks it up.
                if (!_battleContext.LogicService.IsAttackActivationAvail(e))
                {
                    e.isBattleDestroyed = true;
                    continue;
                }
                var attackerE = _battleContext.GetEntityWithId(e.battleAttackerInfo.Eid);
                // The start position is chosen in this order: a custom start position, then the
                // attacker's current position, then the attacker's last recorded position once the
                // attacker entity no longer exists.
                var startPos = e.hasBattleAttackCustomStartPos ? e.battleAttackCustomStartPos.Value
                    : attackerE != null ? attackerE.position.Value : e.battleAttackerInfo.LastPosition;
                e.ReplacePosition(startPos);
                // The fired flag adds the entity to FollowMissileMoveSystem's group, which needs
                // BattleFiredMissile and Position, and makes Filter reject it from now on.
                e.isBattleFiredMissile = true;
            }
        }
    }

    /// <summary>
    /// Moves fired following projectiles toward their target (its last known position once it is gone);
    /// on arrival the projectile is marked as having hit.
    /// </summary>
    public class FollowMissileMoveSystem : IExecuteSystem
    {
        /// <summary>
        /// Speed per unit of delta time; with a dt of 0.05 the missile covers 0.6 per frame.
        /// </summary>
        const float MISSILE_SPEED = 12f;

        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _missiles;

        public FollowMissileMoveSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // The manager context is looked up by this battle's name and supplies the frame's
            // delta time.
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _missiles = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleFollowFireAttack, BattleMatcher.BattleFiredMissile, BattleMatcher.Position));
        }

        public void Execute()
        {
            // Nothing moves once the context is ready to deactivate.
            if (_battleContext.isReadyToDeactivate) return;
            var dt = _battleManagerContext.btlMgrDeltaTime.Value;
            foreach (var e in _missiles.GetEntities())
            {
                // After TargetHit is set the missile stops moving and waits for
                // FollowFireAttackResultSystem to resolve and remove it.
                if (e.isBattleDestroyed || e.battleFollowFireAttack.TargetHit) continue;
                var targetE = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);
                // The missile chases the target's current position every frame; if the target
                // entity is gone or has no position, it heads for the target's last recorded
                // position.
                var dest = targetE != null && targetE.hasPosition ? targetE.position.Value : e.battleTargetInfo.LastPosition;
                var pos = e.position.Value;
                var diff = dest - pos;
                float dist = diff.Length();
                float step = MISSILE_SPEED * dt;
                var destUnity = new UnityEngine.Vector2(dest.X, dest.Y);
                // If the remaining distance fits in this frame's step, the missile snaps to the
                // destination instead of overshooting. For example, dist 0.5 and step 0.6 means it
                // arrives. A dist of 0 always takes this branch when step is not negative, so the
                // division below is not reached with zero.
                if (dist <= step)
                {
                    e.ReplacePosition(dest);
                    // Replacing the component with TargetHit true is what triggers
                    // FollowFireAttackResultSystem. The destination is stored as a Unity vector.
                    e.ReplaceBattleFollowFireAttack(true, destUnity);
                }
                else
                {
                    // The missile moves one step along the unit direction; dist 3 with step 0.6
                    // leaves 2.4 to go.
                    e.ReplacePosition(pos + diff / dist * step);
                    // This replacement also collects the entity into the result system every
                    // frame, but its Filter rejects it while TargetHit is false.
                    e.ReplaceBattleFollowFireAttack(false, destUnity);
                }
            }
        }
    }

    /// <summary>
    /// A following projectile without an attack action resolves its single hit when it arrives.
    /// </summary>
    public class FollowFireAttackResultSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public FollowFireAttackResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFollowFireAttack);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Projectiles that carry an attack action ID are not resolved here, and neither are
            // those that have not yet arrived.
            return entity.hasBattleFollowFireAttack && entity.battleFollowFireAttack.TargetHit && !entity.hasBattleAttackActionID && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // Extension logic is activated before any damage is applied.
                _battleContext.LogicService.ActivateAttackLogicExtension(e);
                var targetE = _battleContext.LogicService.GetAttackTargetEntityForAttackResult(e);
                // The splash is centred on the projectile's own position, which the move system
                // snapped to the destination on arrival.
                if (e.hasBattleSplashAttack)
                    _battleContext.LogicService.ProcessSplashAttackResult(e, e.battleSplashAttack.Radius, e.battleSplashAttack.YRadius, e.position.Value);
                else
                    _battleContext.LogicService.ProcessSingleAttackResult(e, targetE);
                // The entity is destroyed right after resolving, so its hit is applied once.
                _battleContext.LogicService.DestoryAttackEntity(e);
            }
        }
    }

    /// <summary>
    /// A curved heal projectile without an attack action heals its target when its flight time has run out.
    /// </summary>
    public class CurveFireHealResultSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public CurveFireHealResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // The collector fires on any add or replace of Timer while attacker info is present;
            // Filter picks out heal entities whose time is up.
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleAttackerInfo));
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Either heal marker qualifies. Target info is required because the target is looked
            // up by its Eid.
            return (entity.hasBattleCurveFireHeal || entity.isBattleCarmelitaHeal) && entity.hasTimer && entity.timer.Value <= 0f
                && !entity.hasBattleAttackActionID && entity.hasBattleTargetInfo && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                _battleContext.LogicService.ActivateAttackLogicExtension(e);
                var targetE = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);
                // The heal and skill buff apply only if the target still exists and is in combat.
                // Otherwise the heal is lost, but the entity is still destroyed.
                if (targetE != null && _battleContext.LogicService.IsBtlUnitInCombat(targetE))
                {
                    _battleContext.LogicService.ProcessHealByHealEntity(e, targetE);
                    _battleContext.LogicService.ProcessActiveSkillBuffByAttackEntity(e, targetE);
                }
                _battleContext.LogicService.DestoryAttackEntity(e);
            }
        }
    }

    /// <summary>
    /// A missile to a fixed position is fired when its pre-attack delay has run out; its flight time starts.
    /// </summary>
    public class FixedDestinationMissileActivationSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public FixedDestinationMissileActivationSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.BattleFixedDestinationMissile, BattleMatcher.BattleTimerPreAtkDelay));
        }

        protected override bool Filter(BattleEntity entity)
        {
            // As with following projectiles, a delay at or below zero and no fired flag make this
            // a single firing.
            return entity.hasBattleFixedDestinationMissile && entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0f
                && !entity.isBattleFiredMissile && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                if (!_battleContext.LogicService.IsAttackActivationAvail(e))
                {
                    e.isBattleDestroyed = true;
                    continue;
                }
                // The flying time becomes the landing countdown. The result system's Filter runs
                // when that system executes, so setting Timer before the fired flag does not
                // matter. A FlyingTime of zero or less lands the missile on the result system's
                // next run.
                e.ReplaceTimer(e.battleFixedDestinationMissile.FlyingTime);
                e.isBattleFiredMissile = true;
            }
        }
    }

    /// <summary>
    /// A missile to a fixed position lands when its flight time has run out: a splash there when it carries
    /// one, else a hit on its target.
    /// </summary>
    public class FixedDestinationMissileResultSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public FixedDestinationMissileResultSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleFixedDestinationMissile));
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Requiring the fired flag means a Timer that existed before firing can never land the
            // missile.
            return entity.hasBattleFixedDestinationMissile && entity.isBattleFiredMissile && entity.hasTimer && entity.timer.Value <= 0f && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                _battleContext.LogicService.ActivateAttackLogicExtension(e);
                // A splash lands at the fixed destination from the component; this system never
                // reads the entity's position.
                var dest = e.battleFixedDestinationMissile.DestPos;
                if (e.hasBattleSplashAttack)
                    _battleContext.LogicService.ProcessSplashAttackResult(e, e.battleSplashAttack.Radius, e.battleSplashAttack.YRadius, dest);
                else
                    _battleContext.LogicService.ProcessSingleAttackResult(e, _battleContext.LogicService.GetAttackTargetEntityForAttackResult(e));
                _battleContext.LogicService.DestoryAttackEntity(e);
            }
        }
    }

    /// <summary>
    /// BEATRICE's anchor: flies to its target position, links (the result system hits) and stays for its delay,
    /// then flies back to BEATRICE and is removed.
    /// </summary>
    public class BEATRICEAnchorMoveSystem : IExecuteSystem
    {
        /// <summary>
        /// Anchor speed per unit of delta time; at dt 0.05 each step is 0.75.
        /// </summary>
        const float ANCHOR_SPEED = 15f;

        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _anchors;

        public BEATRICEAnchorMoveSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _anchors = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleBEATRICEAnchorAttack, BattleMatcher.BattleBEATRICEAnchorAttackState, BattleMatcher.Position));
        }

        /// <summary>
        /// Returns true only on arrival, snapping to dest. Otherwise it advances one step; dist 1
        /// with step 0.75 leaves 0.25 and returns false.
        /// </summary>
        bool MoveTo(BattleEntity e, Vector2 dest, float step)
        {
            var diff = dest - e.position.Value;
            float dist = diff.Length();
            if (dist <= step)
            {
                e.ReplacePosition(dest);
                return true;
            }
            e.ReplacePosition(e.position.Value + diff / dist * step);
            return false;
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            var dt = _battleManagerContext.btlMgrDeltaTime.Value;
            foreach (var e in _anchors.GetEntities())
            {
                if (e.isBattleDestroyed) continue;
                var anchor = e.battleBEATRICEAnchorAttack;
                var attackerE = _battleContext.GetEntityWithId(e.battleAttackerInfo.Eid);
                // The states run FIRE, LINKED, Staying, RETURN, Finished. LINKED lasts exactly one
                // frame before Staying.
                switch (e.battleBEATRICEAnchorAttackState.State)
                {
                    case BEATRICEAnchorAttackState.FIRE:
                        // TargetPos is a Unity vector, so it is converted to System.Numerics
                        // before moving.
                        if (MoveTo(e, new Vector2(anchor.TargetPos.x, anchor.TargetPos.y), ANCHOR_SPEED * dt))
                            e.ReplaceBattleBEATRICEAnchorAttackState(BEATRICEAnchorAttackState.LINKED);
                        break;
                    case BEATRICEAnchorAttackState.LINKED:
                        e.ReplaceBattleBEATRICEAnchorAttackState(BEATRICEAnchorAttackState.Staying);
                        break;
                    case BEATRICEAnchorAttackState.Staying:
                        // StayDelay counts down by rewriting the whole component each frame. A
                        // StayDelay of 0.1 with dt 0.05 gives 0.05 and then 0, which switches to
                        // RETURN on the second Staying frame.
                        float left = anchor.StayDelay - dt;
                        e.ReplaceBattleBEATRICEAnchorAttack(anchor.TargetPos, anchor.ReturnPos, left, anchor.ExtraLength);
                        if (left <= 0f) e.ReplaceBattleBEATRICEAnchorAttackState(BEATRICEAnchorAttackState.RETURN);
                        break;
                    case BEATRICEAnchorAttackState.RETURN:
                        // The anchor returns to the attacker's current position, or to ReturnPos
                        // if the attacker entity is gone.
                        var back = attackerE != null ? attackerE.position.Value : new Vector2(anchor.ReturnPos.x, anchor.ReturnPos.y);
                        if (MoveTo(e, back, ANCHOR_SPEED * dt))
                        {
                            e.ReplaceBattleBEATRICEAnchorAttackState(BEATRICEAnchorAttackState.Finished);
                            // On arrival the anchor is marked Finished and destroyed, so it is
                            // skipped from the next frame on.
                            e.isBattleDestroyed = true;
                        }
                        break;
                }
            }
        }
    }
}
