/*
 * Each frame, handles jump-state units whose logic group is ATK_SHORT_MELEE or DEF_NEARLY_WALL;
 * other groups in the jump state are left alone here. A disabled unit goes to DISABLED at once,
 * even mid-jump. Otherwise a unit leaves the jump state only after it has jumped, landed and its
 * jump delay timer has reached zero or below. The jump flags and timer are then cleared, aggro is
 * reselected if not locked, and the unit goes to ATTACK when its locked target is in range, or to
 * MOVE otherwise.
 */
using GameEnums;
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class UnitCombatStateJumpSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _jumpStateUnits;
        private const GameEnums.UnitCombatState CUR_STATE = GameEnums.UnitCombatState.JUMP;  
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public UnitCombatStateJumpSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _jumpStateUnits = _battleContext.GetGroup(BattleMatcher
                .AllOf(
                    BattleMatcher.BattleUnit,
                    BattleMatcher.BattleUnitCombatStateJump));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            foreach (var jumpE in _jumpStateUnits.GetEntities(_buffer))
            {
                var unitLogicGroup = jumpE.battleGDUnit.GDUnit.LogicGroup;

                if (unitLogicGroup == UnitLogicGroup.ATK_SHORT_MELEE 
                    || unitLogicGroup == UnitLogicGroup.DEF_NEARLY_WALL)
                    Process(jumpE);
            }
        }

        private void Process(BattleEntity unitE)
        {
            if (_battleContext.LogicService.IsBtlUnitDisabled(unitE))
            {
                unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.DISABLED);
            }
            else if (unitE.isBattleUnitJumped &&
                unitE.isBattleUnitLanded && (float)unitE.battleUnitTimerJumpDelay.Value <= 0)
            {
                unitE.isBattleUnitJumped = false;
                unitE.isBattleUnitLanded = false;
                unitE.RemoveBattleUnitTimerJumpDelay();

                // 착지 후 어그로 대상이 없으면 새로 선택
                if (!unitE.isBattleUnitAggroLocked)
                {
                    // The lock is updated right after selection so that the range test below sees
                    // the new target; if no lock results, the unit goes to MOVE.
                    _battleContext.LogicService.SelectAggroUnit(unitE);
                    _battleContext.LogicService.UpdateAggroLock(unitE);
                }
                
                if (unitE.isBattleUnitAggroLocked
                    && _battleContext.LogicService.IsTargetInAtkRange(unitE, unitE.battleUnitAggroEid.Value))
                {
                    unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.ATTACK);
                }
                else
                {
                    unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.MOVE);
                }
            }
        }
    }
}
