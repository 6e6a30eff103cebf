/*
 * Sets the speed of battle units in slot-point move state each frame. A feared unit runs from its
 * caster while within CC_FEAR_DISTANCE. It stops when farther away, when the caster is out of
 * combat, or when its movement is forbidden. Other units head for their deck slot X, taken from
 * their index among the user team's in-field world eids into DefUnitPosX. They stop within 0.1 of
 * that X or when movement is forbidden. Speed is replaced only when its sign opposes the needed
 * direction.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Views.Config;
using UMath = UnityEngine.Mathf;

namespace Battle.Systems
{
    public class UnitSlotPointMoveSpeedSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        
        IGroup<BattleEntity> _moveStateUnits;
        
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public UnitSlotPointMoveSpeedSystem(BattleContext battleContext)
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
                // The fear branch takes priority over slot movement and always ends the iteration.
                if (_battleContext.LogicService.IsBtlUnitCCFear(unit))
                {
                    if (_battleContext.LogicService.IsBtlUnitMoveForbidden(unit))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }
                    
                    // The fear component names the unit that cast it.
                    var castUnitEntity = _battleContext.GetEntityWithId(unit.battleUnitStatusFear.CastUnitEid);

                    if (!_battleContext.LogicService.IsBtlUnitInCombat(castUnitEntity))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }
                    
                    // Running away only happens while close to the caster. Example: caster at X 2,
                    // unit at X 5 with speed -1: the difference is -3 and speed is at most 0, so
                    // speed becomes +moveSpeed.
                    if (_battleContext.LogicService.GetUnitDistance(unit, castUnitEntity) <
                        Contexts.GetConstant<float>("CC_FEAR_DISTANCE"))
                    {
                        if (castUnitEntity.position.Value.X - unit.position.Value.X > 0 
                            && unit.speed.Value >= 0)
                            unit.ReplaceSpeed(-unit.battleFinalStatMoveSpeed.Value);
                        
                        else if (castUnitEntity.position.Value.X - unit.position.Value.X < 0
                                 && unit.speed.Value <= 0)
                            unit.ReplaceSpeed(unit.battleFinalStatMoveSpeed.Value);
                    }
                    else
                    {
                        // Once outside the fear distance, the unit halts rather than returning to
                        // its slot.
                        _battleContext.LogicService.StopUnit(unit);
                    }

                    continue;
                }
                
                var inFieldUnitsEntity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);

                // Units without a world eid are not deck units and keep their current speed.
                if (!unit.hasBattleUnitWorldEid)
                    continue;
                
                var deckSlotIndex = inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.IndexOf(unit.battleUnitWorldEid.Value);

                // An index of -1 means the unit is not in the user team's in-field list.
                if (deckSlotIndex < 0)
                    continue;

                var battleDefenseSo =
                    BattleDefensePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);

                var deckSlotPointList = battleDefenseSo.DefUnitPosX;
                
                // The index goes straight into DefUnitPosX, so that list must cover every in-field
                // slot.
                var savePosX = deckSlotPointList[deckSlotIndex];

                // This check sits after the slot lookup, so units skipped above are not stopped
                // even if their movement is forbidden.
                if (_battleContext.LogicService.IsBtlUnitMoveForbidden(unit))
                {
                    _battleContext.LogicService.StopUnit(unit);
                    continue;
                }
                
                // Example: slot 6 with the unit at 5.95 stops. A unit at 3 with speed 0 gets
                // +moveSpeed, and a unit at 8 with speed 2 gets -moveSpeed.
                if (UMath.Abs(unit.position.Value.X - savePosX) < 0.1f)
                {
                    _battleContext.LogicService.StopUnit(unit);
                }
                else if (savePosX - unit.position.Value.X > 0 && unit.speed.Value <= 0)
                {
                    unit.ReplaceSpeed(unit.battleFinalStatMoveSpeed.Value);
                }
                else if (savePosX - unit.position.Value.X < 0 && unit.speed.Value >= 0)
                {
                    unit.ReplaceSpeed(-unit.battleFinalStatMoveSpeed.Value);
                }
            }
        }
    }
}
