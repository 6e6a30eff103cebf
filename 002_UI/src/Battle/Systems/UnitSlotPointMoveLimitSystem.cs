/*
 * Snaps user deck units in slot-point move state onto their slot X when they pass it within one
 * frame. The slot comes from the unit's index among the user team's in-field world eids, which
 * indexes the battle's DefUnitPosX. A crossing is found by testing whether the segment from last
 * to current X contains the slot. On a crossing the unit is placed exactly on the slot X, keeping
 * Y, and stopped. This catches jumps past the slot that are larger than the 0.1 arrival tolerance
 * in UnitSlotPointMoveSpeedSystem.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Views.Config;

namespace Battle.Systems
{
    public class UnitSlotPointMoveLimitSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();
        
        IGroup<BattleEntity> _moveStateUnits;

        public UnitSlotPointMoveLimitSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _moveStateUnits = _battleContext
                .GetGroup(BattleMatcher
                    .AllOf(
                        BattleMatcher.BattleUnit,
                        BattleMatcher.Speed,
                        BattleMatcher.BattleUnitCombatStateSlotPointMove
                    )
                );
        }

        public void Execute()
        {
            foreach (var unit in _moveStateUnits.GetEntities(_buffer))
            {
                var inFieldUnitsEntity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);

                // Units without a world eid cannot be matched to a deck slot.
                if (!unit.hasBattleUnitWorldEid)
                    continue;
                
                var deckSlotIndex = inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.IndexOf(unit.battleUnitWorldEid.Value);

                // Units not in the user team's in-field list have no slot to land on.
                if (deckSlotIndex < 0)
                    continue;

                var battleDefenseSo =
                    BattleDefensePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);
                
                var savePosX = battleDefenseSo.DefUnitPosX[deckSlotIndex];

                // Without a last position there is no movement segment to test.
                if (!unit.hasLastPosition)
                    continue;
                
                var unitCurrentPosX = unit.position.Value.X;
                var unitLastPosX = unit.lastPosition.Value.X;

                // The first clause handles rightward moves and the second leftward ones, and
                // touching the slot counts. Example: slot 4, last X 3.8, current X 4.3 snaps to 4.
                // A unit that did not move fails both clauses.
                if (unitCurrentPosX - unitLastPosX > 0 && unitCurrentPosX >= savePosX && unitLastPosX <= savePosX
                    || unitCurrentPosX - unitLastPosX < 0 && unitLastPosX >= savePosX && unitCurrentPosX <= savePosX)
                {
                    unit.ReplacePosition(new System.Numerics.Vector2(savePosX, unit.position.Value.Y));
                    _battleContext.LogicService.StopUnit(unit);
                }
            }
        }
    }
}
