/*
 * Each frame, looks at move-state units that are not on the enemy team and have no pending
 * transition, and checks whether any enemy-team unit is still in combat. When none is, it requests
 * a MOVE to SlotPointMove transition for the unit, and also for the D.O.P.E. sub-unit of an
 * ATK_DOPESALD unit, found by id. Enemy-team movers are skipped and keep the normal move logic.
 */
using GameEnums;
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Battle
{
    public class UnitCombatStateMoveForDefensePositionBattleSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _moveStateUnits;
        private const GameEnums.UnitCombatState CUR_STATE = GameEnums.UnitCombatState.MOVE;   
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public UnitCombatStateMoveForDefensePositionBattleSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _moveStateUnits = _battleContext.GetGroup(BattleMatcher
                .AllOf(
                    BattleMatcher.BattleUnit,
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
            // Keeps a transition already requested for this unit from being overwritten.
            if (unitE.hasBattleUnitCombatStateTransition)
                return;

            if (unitE.battleTeam.Value == TeamType.Enemy)
                return;

            // 전투 중인 적 팀 유닛이 있는지 확인
            var targetRIVAL = _battleContext.GetGroup(BattleMatcher.BattleUnit)
                .AsEnumerable().Any(e => e.battleTeam.Value == TeamType.Enemy && _battleContext.LogicService.IsBtlUnitInCombat(e));

            // With no RIVAL unit in combat, every non-RIVAL mover switches back to its slot point (SlotPointMove).
            if (targetRIVAL == false)
            {
                unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.SlotPointMove);

                // 살드의 D.O.P.E. 처리
                if (unitE.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.ATK_DOPESALD)
                {
                    var saldDope = _battleContext.GetEntityWithId(unitE.battleSubUnitDOPEEid.Value);
                    saldDope.ReplaceBattleUnitCombatStateTransition(CUR_STATE, GameEnums.UnitCombatState.SlotPointMove);
                }
            }
        }
    }
}
