/*
 * Manages the scarecrow combat sub-state of battle units. Entering and leaving it is driven by a
 * BattleUnitCombatStateTransition component that holds a from/to pair. The on-enter reactive
 * system sets the scarecrow flag when the pair targets Scarecrow, and the on-exit system clears it
 * when the pair starts from Scarecrow. The execute system moves any flagged unit that is not of
 * scarecrow type on to Combat by writing a new pair. The two cleanup systems strip the transition
 * component from units and DOPE sub-units, so each pair is visible to the reactive systems only
 * until the cleanup phase runs.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;

namespace Battle
{
    /// <summary>
    /// 稻草人状态处理，非稻草人类型的单位转入战斗状态
    /// </summary>
    public class UnitCombatStateScarecrowSystem : IExecuteSystem
    {
        /// <summary>
        /// Reused list that GetEntities refills each frame, so the loop walks a snapshot without
        /// allocating, and writing components inside Process cannot disturb the iteration.
        /// </summary>
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();
        const GameEnums.UnitCombatState CUR_STATE = GameEnums.UnitCombatState.Scarecrow;

        readonly BattleContext _battleContext;
        IGroup<BattleEntity> _scarecrowStateUnits;

        public UnitCombatStateScarecrowSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _scarecrowStateUnits = _battleContext.GetGroup(BattleMatcher.AllOf(
                BattleMatcher.BattleUnit,
                BattleMatcher.BattleUnitCombatStateScarecrow
            ));
        }

        public void Execute()
        {
            // Once the context is flagged to deactivate, no further transitions are requested.
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            foreach (var u in _scarecrowStateUnits.GetEntities(_buffer))
            {
                Process(u);
            }
        }

        /// <summary>
        /// 处理稻草人
        /// </summary>
        /// <param name="unitE"></param>
        void Process(BattleEntity unitE)
        {
            // Units of scarecrow type stay in this sub-state. Any other flagged unit is sent from
            // Scarecrow to Combat, and the on-exit system below then clears its flag.
            if (!unitE.isBattleUnitScarecrowType)
            {
                unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.Combat);
            }
        }
    }

    /// <summary>
    /// 进入稻草人状态
    /// </summary>
    public class UnitCombatStateScarecrowTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public UnitCombatStateScarecrowTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // The has-check matters because the collector can still hold an entity whose
            // transition component was removed before this system ran. Example: the pair (None,
            // Scarecrow) passes here, while (Scarecrow, Combat) is left to the on-exit system.
            return entity.hasBattleUnitCombatStateTransition && entity.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.Scarecrow && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
            {
                u.isBattleUnitCombatStateScarecrow = true;
            }
        }
    }

    /// <summary>
    /// 离开稻草人状态
    /// </summary>
    public class UnitCombatStateScarecrowTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        public UnitCombatStateScarecrowTransitionOnExitSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Any pair that leaves Scarecrow clears the flag, which takes the unit out of
            // UnitCombatStateScarecrowSystem's group.
            return entity.hasBattleUnitCombatStateTransition && entity.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.Scarecrow && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
                u.isBattleUnitCombatStateScarecrow = false;
        }
    }

    /// <summary>
    /// 单位状态转换结束后的清理
    /// </summary>
    public class UnitCombatStateTransitionCleanupSystem : ICleanupSystem
    {
        IGroup<BattleEntity> _units;

        public UnitCombatStateTransitionCleanupSystem(BattleContext battleContext)
        {
            _units = battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitCombatStateTransition));
        }

        /// <summary>
        /// 移除单位的 UnitCombatStateTransition Component
        /// </summary>
        public void Cleanup()
        {
            // GetEntities returns an array snapshot, so removing the component, which drops the
            // entity from this group, does not disturb the loop.
            foreach (var unitE in _units.GetEntities())
            {
                unitE.RemoveBattleUnitCombatStateTransition();
            }
        }
    }

    /// <summary>
    /// 子DOPE状态转换结束后的清理
    /// </summary>
    public class SubUnitDOPECombatStateTransitionCleanupSystem : ICleanupSystem
    {
        IGroup<BattleEntity> _units;

        public SubUnitDOPECombatStateTransitionCleanupSystem(BattleContext battleContext)
        {
            // Same cleanup as above, for entities flagged as DOPE sub-units rather than battle
            // units.
            _units = battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleSubUnitDOPE, BattleMatcher.BattleUnitCombatStateTransition));
        }

        /// <summary>
        /// 移除单位的 Component
        /// </summary>
        public void Cleanup()
        {
            foreach (var unitE in _units.GetEntities())
            {
                unitE.RemoveBattleUnitCombatStateTransition();
            }
        }
    }
}
