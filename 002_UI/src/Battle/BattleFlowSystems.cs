/*
 * The battle's frame flow: naming and tearing down the battle context, bundling the per-unit
 * active-skill systems, moving and attaching entities, and reacting to unit and portal state
 * transitions. It also fires time- and HP-conditioned passive triggers and turns deck proxy
 * entities into join, swap and retreat calls on the LogicService. Most execute systems return at
 * once while the context is flagged ReadyToDeactivate, and BattleDeactivateSystem then clears the
 * flag and destroys every entity not kept across resets. Proxies are one-shot messages, each
 * flagged destroyed before the service is called. Systems that read Contexts.BattleManager need
 * the battle name, so BattleInitSystem must be constructed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle
{
    /// <summary>
    /// Names the battle context after its battle, as the systems built after it read that name; the name entity
    /// survives a battle reset.
    /// </summary>
    public class BattleInitSystem : IInitializeSystem
    {
        readonly BattleContext _battleContext;
        readonly string _battleName;

        public BattleInitSystem(BattleContext battleContext, string battleName)
        {
            _battleContext = battleContext;
            _battleName = battleName;

            // Set in the constructor rather than in Initialize, because EntityMoveSystem and
            // IncidentEssenceBattleUnitStateDeadTransitionOnEnterSystem read battleName.Value in
            // their own constructors.
            _battleContext.ReplaceBattleName(_battleName);
            // Kept across resets so BattleDeactivateSystem skips the name entity and the systems
            // still find the name afterwards.
            _battleContext.battleNameEntity.isDontDestroyOnReset = true;
        }

        public void Initialize()
        {
            // Sets the name again only when the context has none; right after the constructor this
            // does nothing.
            if (!_battleContext.hasBattleName)
            {
                _battleContext.ReplaceBattleName(_battleName);
                _battleContext.battleNameEntity.isDontDestroyOnReset = true;
            }
        }
    }

    /// <summary>
    /// When the battle is ready to deactivate, every battle entity except those kept across resets is destroyed.
    /// </summary>
    public class BattleDeactivateSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public BattleDeactivateSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.ReadyToDeactivate);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // The collector also fires when the flag is cleared; this check keeps only entities on
            // which it is still set.
            return entity.isReadyToDeactivate;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            // SingleEntity expects exactly one collected entity. Clearing the flag first lets the
            // systems that return early on isReadyToDeactivate run again next frame.
            entities.SingleEntity().isReadyToDeactivate = false;

            // GetEntities returns an array snapshot, so destroying entities inside the loop does
            // not disturb the iteration.
            foreach (var e in _battleContext.GetEntities())
            {
                // Only entities marked DontDestroyOnReset survive, such as the battle-name entity
                // from BattleInitSystem.
                if (!e.isDontDestroyOnReset)
                {
                    e.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// The active-skill systems, one per skill category.
    /// </summary>
    public class UnitActiveSkillSystems : Feature
    {
        public UnitActiveSkillSystems(BattleContext battleContext)
        {
            // A Feature executes its children in the order they are added, so this list is also
            // the per-frame run order of the active-skill systems.
            Add(new ActiveSkillSystem_A_NULL(battleContext));
            Add(new ActiveSkillSystem_BEATRICE(battleContext));
            Add(new ActiveSkillSystem_BOOK_003(battleContext));
            Add(new ActiveSkillSystem_CARAWAY_TYPE_A(battleContext));
            Add(new ActiveSkillSystem_CARAWAY_TYPE_B(battleContext));
            Add(new ActiveSkillSystem_CARAWAY_TYPE_C(battleContext));
            Add(new ActiveSkillSystem_CARMELITA(battleContext));
            Add(new ActiveSkillSystem_CARTER(battleContext));
            Add(new ActiveSkillSystem_CLAY_DOLL_4_EVOL_NO_1(battleContext));
            Add(new ActiveSkillSystem_CLAY_DOLL_4_EVOL_NO_2(battleContext));
            Add(new ActiveSkillSystem_CLING(battleContext));
            Add(new ActiveSkillSystem_D9(battleContext));
            Add(new ActiveSkillSystem_DICE_2(battleContext));
            Add(new ActiveSkillSystem_DOPE(battleContext));
            Add(new ActiveSkillSystem_ERIKA_TYPE_A(battleContext));
            Add(new ActiveSkillSystem_ERIKA_TYPE_B(battleContext));
            Add(new ActiveSkillSystem_ERIKA_TYPE_C(battleContext));
            Add(new ActiveSkillSystem_GIANT_3(battleContext));
            Add(new ActiveSkillSystem_GOBLIN_14(battleContext));
            Add(new ActiveSkillSystem_GOBLIN_15(battleContext));
            Add(new ActiveSkillSystem_GOBLIN_16(battleContext));
            Add(new ActiveSkillSystem_GOLEM_10(battleContext));
            Add(new ActiveSkillSystem_GOLEM_4_EVOL(battleContext));
            Add(new ActiveSkillSystem_GOLEM_9(battleContext));
            Add(new ActiveSkillSystem_HADES_1_NO_1(battleContext));
            Add(new ActiveSkillSystem_HADES_1_NO_2(battleContext));
            Add(new ActiveSkillSystem_HANNAH_TYPE_A(battleContext));
            Add(new ActiveSkillSystem_HANNAH_TYPE_B(battleContext));
            Add(new ActiveSkillSystem_HANNAH_TYPE_C(battleContext));
            Add(new ActiveSkillSystem_HEIDI(battleContext));
            Add(new ActiveSkillSystem_HELENA(battleContext));
            Add(new ActiveSkillSystem_HILL(battleContext));
            Add(new ActiveSkillSystem_HUMAN_G_006(battleContext));
            Add(new ActiveSkillSystem_HUMAN_G_007(battleContext));
            Add(new ActiveSkillSystem_HUMAN_G_008(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_014(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_015(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_016(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_017(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_018(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_019(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_020(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_021(battleContext));
            Add(new ActiveSkillSystem_HUMAN_L_022(battleContext));
            Add(new ActiveSkillSystem_HUMAN_M_012(battleContext));
            Add(new ActiveSkillSystem_HUMAN_M_013(battleContext));
            Add(new ActiveSkillSystem_HUMAN_M_014(battleContext));
            Add(new ActiveSkillSystem_HUMAN_M_015(battleContext));
            Add(new ActiveSkillSystem_HUMAN_M_NEW_004(battleContext));
            Add(new ActiveSkillSystem_HUMAN_M_NEW_005(battleContext));
            Add(new ActiveSkillSystem_HUMAN_S_009(battleContext));
            Add(new ActiveSkillSystem_HUMAN_S_010(battleContext));
            Add(new ActiveSkillSystem_HUMAN_S_011(battleContext));
            Add(new ActiveSkillSystem_HUMAN_S_012(battleContext));
            Add(new ActiveSkillSystem_HUMAN_S_013(battleContext));
            Add(new ActiveSkillSystem_JACK_O_LANTERN_4(battleContext));
            Add(new ActiveSkillSystem_LEVIATHAN_5(battleContext));
            Add(new ActiveSkillSystem_MANDRAGORA_7(battleContext));
            Add(new ActiveSkillSystem_OGRE_7_NO_2(battleContext));
            Add(new ActiveSkillSystem_ORC_11(battleContext));
            Add(new ActiveSkillSystem_ORC_12(battleContext));
            Add(new ActiveSkillSystem_SHADOW_M_2_NO_1(battleContext));
            Add(new ActiveSkillSystem_SHADOW_M_2_NO_2(battleContext));
            Add(new ActiveSkillSystem_SHADOW_R_3_NO_1(battleContext));
            Add(new ActiveSkillSystem_SHADOW_R_3_NO_2(battleContext));
            Add(new ActiveSkillSystem_SHADOW_T_1_NO_1(battleContext));
            Add(new ActiveSkillSystem_SHADOW_T_1_NO_2(battleContext));
            Add(new ActiveSkillSystem_SHADOW_T_2_NO_1(battleContext));
            Add(new ActiveSkillSystem_SHADOW_T_3_NO_1(battleContext));
            Add(new ActiveSkillSystem_SHADOW_T_3_NO_2(battleContext));
            Add(new ActiveSkillSystem_SKELETON_12(battleContext));
            Add(new ActiveSkillSystem_SKELETON_13(battleContext));
            Add(new ActiveSkillSystem_SLIME_12(battleContext));
            Add(new ActiveSkillSystem_SLIME_13(battleContext));
            Add(new ActiveSkillSystem_SLIME_15(battleContext));
            Add(new ActiveSkillSystem_WILL_O_WISP_7(battleContext));
            Add(new ActiveSkillSystem_WILL_O_WISP_8(battleContext));
            Add(new ActiveSkillSystem_WOLF_8(battleContext));
            Add(new ActiveSkillSystem_ZOMBIE_11(battleContext));
        }
    }

    /// <summary>
    /// Moves every entity with a speed: X by its speed (an override speed wins), Y by its Y-axis speed, over
    /// the battle's frame time.
    /// </summary>
    public class EntityMoveSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _movers;

        public EntityMoveSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // Looks up the battle manager context by the battle name, which must already be set on
            // the battle context.
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            // Members need Position and at least one of Speed, YAxisSpeed or OverrideSpeed; an
            // entity with only a Y speed is moved on Y alone.
            _movers = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.Position).AnyOf(BattleMatcher.Speed, BattleMatcher.YAxisSpeed, BattleMatcher.OverrideSpeed));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            // One frame time from the battle manager is used for every mover this frame.
            var dt = _battleManagerContext.btlMgrDeltaTime.Value;
            foreach (var e in _movers.GetEntities())
            {
                // Test units frozen in place keep their position even while they have a speed.
                if (e.isBattleTestUnitFreezeMove) continue;
                // The generated entity has no overrideSpeed/hasYAxisSpeed accessors; the components are read by their index.
                float vx = e.hasOverrideSpeed ? (float)((OverrideSpeedComponent)e.GetComponent(BattleComponentsLookup.OverrideSpeed)).Value : e.hasSpeed ? (float)e.speed.Value : 0f;
                float vy = e.HasComponent(BattleComponentsLookup.YAxisSpeed) ? (float)e.yAxisSpeed.Value : 0f;
                // With no motion the position is not replaced, so systems reacting to Position are
                // not triggered for still entities.
                if (vx == 0f && vy == 0f) continue;
                var pos = e.position.Value;
                e.ReplacePosition(new System.Numerics.Vector2(pos.X + vx * dt, pos.Y + vy * dt));
            }
        }
    }

    /// <summary>
    /// Entities that follow another take its position each frame; they are removed when it is gone.
    /// </summary>
    public class FollowPositionSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _followers;

        public FollowPositionSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // Members are entities that carry a FollowPosition component naming the entity they
            // copy.
            _followers = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.FollowPosition));
        }

        public void Execute()
        {
            foreach (var e in _followers.GetEntities())
            {
                var targetE = _battleContext.GetEntityWithId(((FollowPositionComponent)e.GetComponent(BattleComponentsLookup.FollowPosition)).FollowEID);
                // A missing or destroyed target, or one without a position, ends the follow: the
                // follower is only flagged destroyed here and is not moved this frame.
                if (targetE == null || targetE.isBattleDestroyed || !targetE.hasPosition)
                {
                    e.isBattleDestroyed = true;
                    continue;
                }
                // The position is replaced only when it differs or is absent, so an unchanged
                // follower does not fire Position events every frame.
                if (!e.hasPosition || e.position.Value != targetE.position.Value) e.ReplacePosition(targetE.position.Value);
            }
        }
    }

    #region Unit state transitions

    /// <summary>Entering Combat: the unit is flagged in combat and starts moving.</summary>
    public class UnitStateCombatTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        protected readonly BattleContext _battleContext;

        public UnitStateCombatTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // The enter and exit systems watch the same transition component; a transition out of
            // Combat reaches the exit system and one into Combat reaches the enter system.
            return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitStateTransition && entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Combat && IsHandled(entity);
        }

        /// <summary>
        /// Chooses which entities this system handles; plain units here, while the DOPE subclasses
        /// handle DOPE sub-units instead.
        /// </summary>
        protected virtual bool IsHandled(BattleEntity entity)
        {
            return entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
            {
                u.isBattleUnitStateCombat = true;
            }
        }
    }

    /// <summary>Leaving Combat: the flag goes, the unit stops and drops what it was doing.</summary>
    public class UnitStateCombatTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        protected readonly BattleContext _battleContext;

        public UnitStateCombatTransitionOnExitSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Matches on TransitFrom, so leaving Combat for any state runs this cleanup.
            return entity.hasBattleUnitStateTransition && entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Combat && IsHandled(entity);
        }

        protected virtual bool IsHandled(BattleEntity entity)
        {
            return entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
            {
                u.isBattleUnitStateCombat = false;
                // The unit is stopped before its actions are reset.
                _battleContext.LogicService.StopUnit(u);
                _battleContext.LogicService.ResetActions(u);
            }
        }
    }

    /// <summary>DOPE's sub-unit entering Combat.</summary>
    public class SubUnitDOPEStateCombatTransitionOnEnterSystem : UnitStateCombatTransitionOnEnterSystem
    {
        public SubUnitDOPEStateCombatTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext) { }

        protected override bool IsHandled(BattleEntity entity) { return entity.isBattleSubUnitDOPE; }
    }

    /// <summary>DOPE's sub-unit leaving Combat.</summary>
    public class SubUnitDOPEStateCombatTransitionOnExitSystem : UnitStateCombatTransitionOnExitSystem
    {
        public SubUnitDOPEStateCombatTransitionOnExitSystem(BattleContext battleContext) : base(battleContext) { }

        protected override bool IsHandled(BattleEntity entity) { return entity.isBattleSubUnitDOPE; }
    }

    /// <summary>NKAHO entering Combat: its skill rotation starts from the first skill.</summary>
    public class NKAHOUnitStateCombatTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        public NKAHOUnitStateCombatTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitStateTransition && entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Combat
                && entity.isBattleUnit && entity.hasBattleGDUnit && entity.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.NKAHO;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
            {
                // The index is added only when absent, so a unit entering Combat again keeps its
                // current position in the rotation instead of going back to 0.
                if (!u.hasBattleUnitNKAHOSkillIndex) u.AddBattleUnitNKAHOSkillIndex(0);
            }
        }
    }

    /// <summary>Main and idle battles: a dying enemy also counts down the units left in its spawn group.</summary>
    public class MainBattleUnitStateDeadTransitionOnEnterSystem : UnitStateDeadTransitionOnEnterSystem
    {
        readonly BattleContext _ctx;

        public MainBattleUnitStateDeadTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            _ctx = battleContext;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // Only enemy units with a spawn-group index are counted; all entities still reach
                // the base Execute below.
                if (e.battleTeam.Value != TeamType.Enemy || !e.hasBattleUnitSpawnGroupIndex) continue;
                // The counter entity is the first holder of BattleEnemyGroupUnitLeftCount on the
                // Enemy team; without one, nothing is counted.
                var spawnerE = _ctx.GetGroup(BattleMatcher.BattleEnemyGroupUnitLeftCount).AsEnumerable().FirstOrDefault(s => s.battleTeam.Value == TeamType.Enemy);
                if (spawnerE == null) continue;
                var left = spawnerE.battleEnemyGroupUnitLeftCount.Value;
                int idx = e.battleUnitSpawnGroupIndex.Value;
                // Out-of-range indices and groups already at zero are left alone. Example: left
                // [3, 0, 2]: index 1 changes nothing, index 2 gives [3, 0, 1].
                if (idx >= 0 && idx < left.Count && left[idx] > 0)
                {
                    left[idx] = left[idx] - 1;
                    // The list is changed in place and then replaced with itself, so the
                    // component's replace event still fires for systems watching it.
                    spawnerE.ReplaceBattleEnemyGroupUnitLeftCount(left);
                }
            }
            // The inherited dead-state handling runs after the counts are updated, on the same
            // entity list.
            base.Execute(entities);
        }
    }

    /// <summary>
    /// Essence incident: a dying enemy also counts down the units left in its defense group; the groups with none left
    /// are the cleared groups (the incident's record).
    /// </summary>
    public class IncidentEssenceBattleUnitStateDeadTransitionOnEnterSystem : UnitStateDeadTransitionOnEnterSystem
    {
        readonly BattleManagerContext _btlMgrCtx;

        public IncidentEssenceBattleUnitStateDeadTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            // The battle manager context is found through the battle name, so the name must be set
            // before this system is constructed.
            _btlMgrCtx = Contexts.BattleManager(battleContext.battleName.Value);
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                if (e.battleTeam.Value != TeamType.Enemy || !e.hasBattleUnitIncidentDefGroupIndex) continue;
                var left = _btlMgrCtx.btlMgrIncidentDefGroupIndexUnitLeftCount.Value;
                int idx = e.battleUnitIncidentDefGroupIndex.Value;
                // Same guard as in the main battle: an index outside the list or a group already
                // at zero is skipped.
                if (idx < 0 || idx >= left.Count || left[idx] <= 0) continue;
                left[idx] = left[idx] - 1;
                _btlMgrCtx.ReplaceBtlMgrIncidentDefGroupIndexUnitLeftCount(left);
                // The cleared-group count is recomputed from the whole list after each decrement,
                // so it always follows the current counts.
                _btlMgrCtx.ReplaceBtlMgrIncidentDefClearedGroupCount(_btlMgrCtx.btlMgrIncidentDefGroupIndexUnitLeftCount.GetClearedGroupCount());
            }
            base.Execute(entities);
        }
    }

    /// <summary>A dead unit is removed from the battle when its dead delay has run out.</summary>
    public class UnitStateDeadSystem : IExecuteSystem
    {
        protected readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _units;

        public UnitStateDeadSystem(BattleContext battleContext) : this(battleContext, BattleMatcher.BattleUnit)
        {
        }

        /// <summary>
        /// The matcher passed in chooses the kind of entity; the public constructor passes
        /// BattleUnit and the DOPE subclass passes BattleSubUnitDOPE.
        /// </summary>
        protected UnitStateDeadSystem(BattleContext battleContext, IMatcher<BattleEntity> kind)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.AllOf(kind, BattleMatcher.BattleUnitStateDead));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            foreach (var e in _units.GetEntities())
            {
                // Entities already flagged destroyed are not handed to DestroyBattleUnit again.
                if (e.isBattleDestroyed) continue;
                // A unit without a dead-delay timer is removed in the same frame it is dead; with
                // a timer, only once the timer is at or below 0.
                if (e.hasBattleTimerUnitDeadDelay && e.battleTimerUnitDeadDelay.Value > 0f) continue;
                _battleContext.LogicService.DestroyBattleUnit(e);
            }
        }
    }

    /// <summary>A dead DOPE sub-unit is removed when its dead delay has run out.</summary>
    public class SubUnitDOPEStateDeadSystem : UnitStateDeadSystem
    {
        public SubUnitDOPEStateDeadSystem(BattleContext battleContext) : base(battleContext, BattleMatcher.BattleSubUnitDOPE)
        {
        }
    }

    /// <summary>
    /// CARMELITA moves like any unit in the move state, but toward her move target's far side; she turns to it.
    /// </summary>
    public class CARMELITACombatStateMoveSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _units;

        public CARMELITACombatStateMoveSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // Holds every unit in the move state; the CARMELITA check is made per entity in
            // Execute.
            _units = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitCombatStateMove));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            foreach (var unitE in _units.GetEntities())
            {
                if (!unitE.hasBattleGDUnit || unitE.battleGDUnit.GDUnit.LogicGroup != UnitLogicGroup.CARMELITA) continue;
                if (_battleContext.LogicService.IsBtlUnitDisabled(unitE))
                {
                    // A disabled unit is switched to DISABLED and does not move this frame.
                    unitE.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.MOVE, GameEnums.UnitCombatState.DISABLED);
                    continue;
                }
                // No continue follows this transition, so in the frame the unit switches to ATTACK
                // its move logic still runs once.
                if (unitE.isBattleUnitAggroLocked && _battleContext.LogicService.IsTargetInAtkRange(unitE, unitE.battleUnitAggroEid.Value))
                    unitE.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.MOVE, GameEnums.UnitCombatState.ATTACK);
                _battleContext.LogicService.ProcessMoveLogicByMoveType(unitE);
            }
        }
    }

    #endregion

    #region Portals

    /// <summary>A portal in combat whose HP is gone goes to the Dead portal state.</summary>
    public class PortalStateCombatSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _portals;

        public PortalStateCombatSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _portals = _battleContext.GetGroup(BattleMatcher.BattlePortal);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            foreach (var e in _portals.GetEntities())
            {
                // Once PortalStateTransitionSystem has cleared the Combat flag, this check no
                // longer matches, so the Dead transition is requested only while the portal is
                // still flagged in combat.
                if (e.isBattlePortalStateCombat && e.hasBattleUnitPortalHP && e.battleUnitPortalHP.Value <= 0)
                    e.ReplaceBattlePortalStateTransition(GameEnums.PortalState.Combat, GameEnums.PortalState.Dead);
            }
        }
    }

    /// <summary>Portal state transitions: the state flags follow the transition.</summary>
    public class PortalStateTransitionSystem : ReactiveSystem<BattleEntity>
    {
        public PortalStateTransitionSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattlePortalStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattlePortalStateTransition;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                var t = e.battlePortalStateTransition;
                // Both flags are recomputed from TransitTo, so a transition to any other state
                // clears both.
                e.isBattlePortalStateCombat = t.TransitTo == GameEnums.PortalState.Combat;
                e.isBattlePortalStateDead = t.TransitTo == GameEnums.PortalState.Dead;
            }
        }
    }

    /// <summary>The portal systems.</summary>
    public class PortalStateSystems : Feature
    {
        public PortalStateSystems(BattleContext battleContext)
        {
            // Only the transition system is registered in this feature.
            Add(new PortalStateTransitionSystem(battleContext));
        }
    }

    #endregion

    #region Passive-effect triggers

    /// <summary>
    /// Time-conditioned trigger passive effects fire when their timer has run out: AFTER_TIME once,
    /// TIME_LOOP again after each interval.
    /// </summary>
    public class PassiveEffectTriggerByTimeSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _insts;

        public PassiveEffectTriggerByTimeSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // Members need both the trigger and its timer; removing the timer drops an instance
            // from the group.
            _insts = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnitPassiveEffectTrigger, BattleMatcher.BattleUnitPassiveEffectTriggerTimer));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            foreach (var e in _insts.GetEntities())
            {
                // A positive timer means the trigger is not due yet.
                if (e.isBattleDestroyed || e.battleUnitPassiveEffectTriggerTimer.Value > 0f) continue;
                var gd = e.battleUnitPassiveEffectTrigger.Data;
                // Time triggers pass no unit as the second argument, unlike the HP trigger, which
                // passes the owner.
                _battleContext.LogicService.ProcessPassiveEffect_TRIGGER(e, null);
                // The interval is added to the current timer, so overshoot carries over. Example:
                // timer -0.03 and interval 5 give 4.97. A TIME_LOOP with an interval of 0 or less
                // fires once, like AFTER_TIME.
                if (e.battleUnitPassiveEffectTrigger.ConditionType == PsvEff_TRIGGER_ConditionType.TIME_LOOP && gd.conditionValue_s > 0f)
                    e.ReplaceBattleUnitPassiveEffectTriggerTimer(e.battleUnitPassiveEffectTriggerTimer.Value + gd.conditionValue_s);
                else
                    e.RemoveBattleUnitPassiveEffectTriggerTimer();
            }
        }
    }

    /// <summary>
    /// HP-conditioned trigger passive effects fire once when their owner's HP falls below the condition's percent.
    /// </summary>
    public class PassiveEffectTriggerByUnitHPSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public PassiveEffectTriggerByUnitHPSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Runs whenever any entity's current HP is added or replaced.
            return context.CreateCollector(BattleMatcher.BattleCurHP);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.isBattleUnit && entity.hasBattleCurHP && entity.hasBattleFinalStatHP;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                // The rate is turned into a percent to compare with conditionValue_s. Example:
                // rate 0.29 gives 29, which fires a condition of 30; exactly 30 does not fire it.
                float hpPct = _battleContext.LogicService.GetBattleUnitHPRate(unitE) * 100f;
                // Iterates a copy, so changes made while a trigger is processed do not disturb the
                // loop.
                foreach (var instE in _battleContext.GetEntitiesWithBattleUnitPassiveEffectOwnerEid(unitE.id.Value).ToList())
                {
                    if (!instE.hasBattleUnitPassiveEffectTrigger || instE.battleUnitPassiveEffectTrigger.ConditionType != PsvEff_TRIGGER_ConditionType.HP_BELOW) continue;
                    // A count above 0 means this instance has already fired; setting it to 1 below
                    // makes it fire once, even if HP drops again later.
                    if (instE.hasBattleUnitPassiveEffectTriggerCount && instE.battleUnitPassiveEffectTriggerCount.Value > 0) continue;
                    if (hpPct >= instE.battleUnitPassiveEffectTrigger.Data.conditionValue_s) continue;
                    _battleContext.LogicService.ProcessPassiveEffect_TRIGGER(instE, unitE);
                    instE.ReplaceBattleUnitPassiveEffectTriggerCount(1);
                }
            }
        }
    }

    #endregion

    #region Deck: join, swap, retreat

    /// <summary>Join proxies: the deck unit joins the field.</summary>
    public class BattleUnitJoinSystem : ReactiveSystem<BattleEntity>
    {
        protected readonly BattleContext _battleContext;

        public BattleUnitJoinSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleProxyJoinUnit);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleProxyJoinUnit && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                var proxy = e.battleProxyJoinUnit;
                // Flagging the proxy before the service calls means that, if it is collected
                // again, the Filter's destroyed check skips it.
                e.isBattleDestroyed = true;
                // The in-field slot record is updated before the unit joins.
                _battleContext.LogicService.UpdateInFieldUnitsEntity(proxy.WorldUnitEid, proxy.SlotIdx, proxy.Team);
                _battleContext.LogicService.ProcessJoinUnit(proxy.WorldUnitEid, proxy.Team);
            }
        }
    }

    /// <summary>Join proxies in the slot-point battles.</summary>
    public class BattleUnitSlotPointJoinSystem : BattleUnitJoinSystem
    {
        public BattleUnitSlotPointJoinSystem(BattleContext battleContext) : base(battleContext) { }
    }

    /// <summary>Swap proxies: the field unit retreats and the deck unit joins in its place.</summary>
    public class BattleUnitSwapSystem : ReactiveSystem<BattleEntity>
    {
        protected readonly BattleContext _battleContext;

        public BattleUnitSwapSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleProxySwapUnit);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleProxySwapUnit && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                var proxy = e.battleProxySwapUnit;
                e.isBattleDestroyed = true;
                // The retreating entity is looked up before ProcessRetreatUnit runs and is then
                // handed to ProcessJoinUnit.
                var retreatingE = _battleContext.GetEntityWithBattleUnitWorldEid(proxy.RetreatWorldUnitEid);
                _battleContext.LogicService.ProcessRetreatUnit(proxy.RetreatWorldUnitEid, proxy.Team);
                _battleContext.LogicService.ProcessJoinUnit(proxy.JoinWorldUnitEid, proxy.Team, retreatingE);
            }
        }
    }

    /// <summary>Swap proxies in the slot-point battles.</summary>
    public class BattleUnitSlotPointSwapSystem : BattleUnitSwapSystem
    {
        public BattleUnitSlotPointSwapSystem(BattleContext battleContext) : base(battleContext) { }
    }

    /// <summary>Retreat proxies: the field unit goes back to the deck.</summary>
    public class BattleUnitRetreatSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public BattleUnitRetreatSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleProxyRetreatUnit);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleProxyRetreatUnit && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                var proxy = e.battleProxyRetreatUnit;
                e.isBattleDestroyed = true;
                // The out-field slot record is updated before the unit retreats.
                _battleContext.LogicService.UpdateOutFieldUnitsEntity(proxy.WorldUnitEid, proxy.DstSlotIdx, proxy.Team);
                _battleContext.LogicService.ProcessRetreatUnit(proxy.WorldUnitEid, proxy.Team);
            }
        }
    }

    /// <summary>
    /// PVP test battle: the enemy deck plays itself: when its join cooltime is over, the first out-field unit
    /// whose own join cooltime is over joins the field.
    /// </summary>
    public class BattleDeckPVPTestAISystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _deckUnits;

        public BattleDeckPVPTestAISystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _deckUnits = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleDeckUnit, BattleMatcher.BattleTeam));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            // A missing global cooltime counts as ready; a positive one makes the AI wait.
            if (_battleContext.hasBattleDeckEnemyTimerGlobalJoinCooltime && _battleContext.battleDeckEnemyTimerGlobalJoinCooltime.Value > 0f) return;
            var outFieldE = _battleContext.LogicService.GetOutFieldUnitsEntity(TeamType.Enemy);
            if (outFieldE == null) return;
            var outEids = outFieldE.battleDeckOutFieldUnits.WorldEids;
            for (int slot = 0; slot < outEids.Count; slot++)
            {
                int eid = outEids[slot];
                // A negative eid marks an empty out-field slot.
                if (eid < 0) continue;
                var deckE = _deckUnits.AsEnumerable().FirstOrDefault(d => d.battleDeckUnit.WorldEid == eid && d.battleTeam.Value == TeamType.Enemy);
                // Slots whose deck unit is not found, or whose own join cooltime is still running,
                // are passed over.
                if (deckE == null || (deckE.hasBattleDeckTimerJoinCooltime && deckE.battleDeckTimerJoinCooltime.Value > 0f)) continue;
                // The join is requested through a proxy that BattleUnitJoinSystem handles, and the
                // return limits the AI to one join per frame, taken from the lowest ready slot.
                _battleContext.CreateEntity().AddBattleProxyJoinUnit(eid, slot, TeamType.Enemy);
                return;
            }
        }
    }

    #endregion
}
