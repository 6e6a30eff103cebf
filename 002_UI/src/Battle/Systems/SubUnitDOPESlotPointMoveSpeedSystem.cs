/*
 * Sets the speed of DOPE sub units in slot-point move state by following their parent unit. If the
 * parent is feared, the sub unit runs from the fear caster while within CC_FEAR_DISTANCE and stops
 * otherwise. If the parent cannot move, the sub unit stops. Otherwise the sub unit heads for the X
 * of the parent's deck slot, and stops once the parent is within 0.1 of it. Speed is replaced only
 * when its sign opposes the needed direction.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Views.Config;
using UMath = UnityEngine.Mathf;

namespace Battle.Systems
{
    public class SubUnitDOPESlotPointMoveSpeedSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        
        IGroup<BattleEntity> _moveStateUnits;
        
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public SubUnitDOPESlotPointMoveSpeedSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _moveStateUnits = _battleContext
                .GetGroup(BattleMatcher
                    .AllOf(
                        BattleMatcher.BattleSubUnitDOPE,
                        BattleMatcher.BattleUnitCombatStateSlotPointMove
                    )
                );
        }

        public void Execute()
        {
            foreach (var unit in _moveStateUnits.GetEntities(_buffer))
            {
                // Sub units not linked to a parent are left untouched.
                if (!unit.hasBattleParentUnitDOPEEid)
                    continue;
                
                var attackerEntity = _battleContext.GetEntityWithId(unit.battleParentUnitDOPEEid.Value);
                
                // Fear and move-forbidden are checked on the parent, but every speed change
                // applies to the sub unit.
                if (_battleContext.LogicService.IsBtlUnitCCFear(attackerEntity))
                {
                    if (_battleContext.LogicService.IsBtlUnitMoveForbidden(attackerEntity))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }
                    
                    // The fear component on the parent names the unit that cast the fear.
                    var castUnitEntity = _battleContext.GetEntityWithId(attackerEntity.battleUnitStatusFear.CastUnitEid);

                    // A caster out of combat leaves nothing to run from, so the sub unit halts.
                    if (!_battleContext.LogicService.IsBtlUnitInCombat(castUnitEntity))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }
                    
                    if (_battleContext.LogicService.GetUnitDistance(unit, castUnitEntity) <
                        Contexts.GetConstant<float>("CC_FEAR_DISTANCE"))
                    {
                        // Example: caster at X 3, sub unit at X 1 with speed 2. The difference is
                        // +2 and speed is at least 0, so speed becomes -moveSpeed. If speed is
                        // already negative it is kept.
                        if (castUnitEntity.position.Value.X - unit.position.Value.X > 0 
                            && unit.speed.Value >= 0)
                            unit.ReplaceSpeed(-unit.battleFinalStatMoveSpeed.Value);
                        
                        else if (castUnitEntity.position.Value.X - unit.position.Value.X < 0
                                 && unit.speed.Value <= 0)
                            unit.ReplaceSpeed(unit.battleFinalStatMoveSpeed.Value);
                    }
                    else
                    {
                        _battleContext.LogicService.StopUnit(unit);
                    }

                    // A feared parent always ends this iteration here, so slot movement never runs
                    // for it.
                    continue;
                }
                
                var inFieldUnitsEntity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);

                // The slot index is where the parent's world eid sits in the user team's in-field
                // list. It is -1 when the parent is not deployed there.
                var deckSlotIndex = inFieldUnitsEntity.battleDeckInFieldUnits.WorldEids.IndexOf(attackerEntity.battleUnitWorldEid.Value);

                if (deckSlotIndex < 0)
                    continue;

                var battleDefenseSo =
                    BattleDefensePositionSO.GetStaticForBattleName(_battleContext.battleName.Value);

                var deckSlotPointList = battleDefenseSo.DefUnitPosX;

                // The index goes straight into DefUnitPosX, so that list needs at least as many
                // entries as there are in-field slots.
                var savePosX = deckSlotPointList[deckSlotIndex];

                if (_battleContext.LogicService.IsBtlUnitMoveForbidden(attackerEntity))
                {
                    _battleContext.LogicService.StopUnit(unit);
                    continue;
                }
                
                // Arrival uses the parent's X, but the direction uses the sub unit's X. Example:
                // slot 4 with the parent at 4.05 stops the sub unit. With the parent away, a sub
                // unit at 2 with speed 0 gets +moveSpeed.
                if (UMath.Abs(attackerEntity.position.Value.X - savePosX) < 0.1f)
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
