/*
 * Each frame, sets the horizontal speed of battle units in the move combat state, using their own
 * status. Feared units back away from the fear caster while within CC_FEAR_DISTANCE and stop
 * beyond it. Other units head toward their aggro target, or toward their move target when the
 * aggro id is negative. A unit is stopped when it cannot move, when its caster is out of combat,
 * or when no target entity is found.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Views;
using Sirenix.Utilities;

namespace Battle.Systems
{
    public class UnitSpeedSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _moveStateUnits;
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public UnitSpeedSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // The matcher requires a Speed component, so every speed read and replacement below
            // finds one.
            _moveStateUnits = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.Speed, BattleMatcher.BattleUnitCombatStateMove));
        }
        public void Execute()
        {
            foreach (var unit in _moveStateUnits.GetEntities(_buffer))
            {
                if (_battleContext.LogicService.IsBtlUnitCCFear(unit))
                {
                    //判斷是否不能移動
                    if (_battleContext.LogicService.IsBtlUnitMoveForbidden(unit))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    //誰在打我
                    var casterEntity = _battleContext.GetEntityWithId((int)unit.battleUnitStatusFear.CastUnitEid);

                    //是否有目標
                    if (!_battleContext.LogicService.IsBtlUnitInCombat(casterEntity))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    // Example: unit at X=10 and caster at X=4 with speed 0 gives a difference of
                    // -6 < 0 with speed <= 0, so speed becomes the positive final move speed,
                    // carrying the unit away. Beyond the fear distance the unit stops instead.
                    if (_battleContext.LogicService.GetUnitDistance(unit, casterEntity) < Contexts.GetConstant<float>("CC_FEAR_DISTANCE"))
                    {
                        if (casterEntity.position.Value.X - unit.position.Value.X > 0 && unit.speed.Value >= 0)
                        {
                            unit.ReplaceSpeed(-unit.battleFinalStatMoveSpeed.Value);
                        }
                        else if (casterEntity.position.Value.X - unit.position.Value.X < 0 && unit.speed.Value <= 0)
                        {
                            unit.ReplaceSpeed(unit.battleFinalStatMoveSpeed.Value);
                        }
                    }
                    else
                    {
                        _battleContext.LogicService.StopUnit(unit);
                    }
                }

                else
                {
                    var targetUnitId = unit.battleUnitAggroEid.Value;

                    if (targetUnitId < 0 && unit.hasBattleUnitMoveTargetEid)
                    {
                        targetUnitId = unit.battleUnitMoveTargetEid.Value;
                    }

                    // There is no separate negative-id check here; any id that yields no entity
                    // stops the unit through the null check.
                    var targetEntity = _battleContext.GetEntityWithId(targetUnitId);

                    //aggrocheck
                    if (targetEntity == null)
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    //判斷是否不能移動
                    if (_battleContext.LogicService.IsBtlUnitMoveForbidden(unit))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    // Speed is replaced only when its sign disagrees with the target's side, so a
                    // unit already moving the right way keeps its value. A target at the same X
                    // leaves speed unchanged.
                    if ((targetEntity.position.Value.X - unit.position.Value.X) > 0 && unit.speed.Value <= 0)
                    //target在正方向單位
                    {
                        unit.ReplaceSpeed(unit.battleFinalStatMoveSpeed.Value);
                    }
                    //如果鎖定的目標是負方向
                    else if ((targetEntity.position.Value.X - unit.position.Value.X) < 0 && unit.speed.Value >= 0)
                    //target在負方向單位
                    {
                        unit.ReplaceSpeed(-unit.battleFinalStatMoveSpeed.Value);
                    }

                }
            }
        }
    }
}
