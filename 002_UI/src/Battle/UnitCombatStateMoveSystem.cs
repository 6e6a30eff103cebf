/*
 * Runs the move combat state for units and their D.O.P.E. sub-units. Each frame the unit move
 * system sends disabled movers to DISABLED, sends movers whose locked target is in range to ATTACK
 * (warping assassins first), and then calls the move-type logic. The sub-unit move system copies a
 * parent's MOVE-to-ATTACK request onto the sub-unit, so the pair enters attack together. The four
 * reactive systems keep the move flag in step with transitions: entering MOVE sets it and leaving
 * MOVE clears it, with separate systems for units and sub-units.
 */
using GameEnums;
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    /// <summary>
    /// CAUTION: 굉장히 크리티컬한 주요 시스템. 수정시 신경 쓸 것.
    /// 순서 중요
    /// 1. 상태이상 체크
    /// 2. 타겟이 사거리 안이면, 공격상태로 전환
    /// 3. 이동 타입에 따른 이동 처리
    /// </summary>
    public class UnitCombatStateMoveSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _moveStateUnits;
        /// <summary>
        /// Written as TransitFrom, so the move exit systems (TransitFrom == MOVE) clear the move
        /// flag.
        /// </summary>
        private const GameEnums.UnitCombatState CUR_STATE = GameEnums.UnitCombatState.MOVE;   
        /// <summary>
        /// Reused for each GetEntities snapshot, so flag changes made during the loop do not alter
        /// the iteration.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public UnitCombatStateMoveSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _moveStateUnits = _battleContext.GetGroup(BattleMatcher
                .AllOf(
                    BattleMatcher.BattleUnit,
                    BattleMatcher.BattleUnitCombatStateMove));
        }

        public void Execute()
        {
            // No mover is processed while the context is flagged ready to deactivate.
            if (_battleContext.isReadyToDeactivate)
                return;

            foreach (var moveE in _moveStateUnits.GetEntities(_buffer))
            {
                var unitLogicGroup = moveE.battleGDUnit.GDUnit.LogicGroup;

                // STATIC 이동 방식 유닛은 조건 분기를 따로 타야 하기 때문에 별도의 처리를 해줌.
                // STATIC 이동 방식의 경우 C# 토템, 나무 울타리 등 전투 시 이동하지 않으면서 타겟팅 및 피격을 당하는 유닛군을 처리하기 위한 방식
                if(unitLogicGroup != UnitLogicGroup.UTIL_STATIC)
                    Process(moveE); 
            }
        }

        /// <summary>
        /// The disabled branch returns before the move logic, so a disabled unit does not move this
        /// frame. The in-range branch does not return, so the move-type logic still runs in the
        /// same frame that ATTACK is requested.
        /// </summary>
        private void Process(BattleEntity unitE)
        {
            if (_battleContext.LogicService.IsBtlUnitDisabled(unitE))
            {
                unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.DISABLED);
                return;
            }
            else if (unitE.isBattleUnitAggroLocked
                && _battleContext.LogicService.IsTargetInAtkRange(unitE, unitE.battleUnitAggroEid.Value))
            {
                unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.ATTACK);

                // 암살자는 첫 공격 전 순간이동
                if (unitE.hasBattleUnitTimerAssassinUnitFirstWarpDelay
                    && (float)unitE.battleUnitTimerAssassinUnitFirstWarpDelay.Value > 0)
                {
                    _battleContext.LogicService.DoAssassinWarp(unitE);
                    unitE.RemoveBattleUnitTimerAssassinUnitFirstWarpDelay();
                }
            }

            _battleContext.LogicService.ProcessMoveLogicByMoveType(unitE);
        }
    }

    /// <summary>
    /// Sub-units only follow their parent into ATTACK here; they never leave MOVE on their own in
    /// this system. The parent is fetched by id every frame.
    /// </summary>
    public class SubUnitDOPECombatStateMoveSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _moveStateUnits;
        private const GameEnums.UnitCombatState CUR_STATE = GameEnums.UnitCombatState.MOVE;   
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public SubUnitDOPECombatStateMoveSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _moveStateUnits = _battleContext.GetGroup(BattleMatcher
                .AllOf(
                    BattleMatcher.BattleSubUnitDOPE,
                    BattleMatcher.BattleUnitCombatStateMove));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            foreach (var moveE in _moveStateUnits.GetEntities(_buffer))
                Process(moveE);
        }

        private void Process(BattleEntity unitE)
        {
            var parent = _battleContext.GetEntityWithId(unitE.battleParentUnitDOPEEid.Value);

            // Matches only while the parent's MOVE-to-ATTACK request is still pending on its
            // transition component.
            if (parent.hasBattleUnitCombatStateTransition
                && parent.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.MOVE
                && parent.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.ATTACK)
            {
                unitE.ReplaceBattleUnitCombatStateTransition(
                    CUR_STATE, GameEnums.UnitCombatState.ATTACK);
            }
        }
    }

    /// <summary>
    /// UTIL_STATIC units never get the move flag, which matches the move system skipping them.
    /// </summary>
    public class UnitCombatStateMoveTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public UnitCombatStateMoveTransitionOnEnterSystem(BattleContext battleContext)
            : base(battleContext)
        {
            _battleContext = battleContext;

        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Units and sub-units are split by the isBattleUnit and isBattleSubUnitDOPE flags; an
            // entity with both would be handled by both enter systems.
            return 
                entity.hasBattleUnitCombatStateTransition
                && entity.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.MOVE
                && entity.isBattleUnit
                && entity.battleGDUnit.GDUnit.LogicGroup != UnitLogicGroup.UTIL_STATIC;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                unitE.isBattleUnitCombatStateMove = true;
            }
        }
    }

    public class UnitCombatStateMoveTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        public UnitCombatStateMoveTransitionOnExitSystem(BattleContext battleContext)
            : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Has no UTIL_STATIC check, so the flag is cleared for any unit leaving MOVE.
            return 
                entity.hasBattleUnitCombatStateTransition
                && entity.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.MOVE
                && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                unitE.isBattleUnitCombatStateMove = false;
            }
        }
    }

    public class SubUnitDOPECombatStateMoveTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        public SubUnitDOPECombatStateMoveTransitionOnEnterSystem(BattleContext battleContext)
            : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // The sub-unit counterpart of the unit enter system, with no logic-group filter.
            return 
                entity.hasBattleUnitCombatStateTransition
                && entity.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.MOVE
                && entity.isBattleSubUnitDOPE;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                unitE.isBattleUnitCombatStateMove = true;
            }
        }
    }

    public class SubUnitDOPECombatStateMoveTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        public SubUnitDOPECombatStateMoveTransitionOnExitSystem(BattleContext battleContext)
            : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // The sub-unit counterpart of the unit exit system; it clears the flag that the
            // sub-unit enter system set.
            return 
                entity.hasBattleUnitCombatStateTransition
                && entity.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.MOVE
                && entity.isBattleSubUnitDOPE;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                unitE.isBattleUnitCombatStateMove = false;
            }
        }
    }
}
