/*
 * Each frame, sets the horizontal speed of sub-units in the move combat state, using their parent
 * unit's status rather than their own. When the parent is feared, the sub-unit backs away from the
 * fear caster while within CC_FEAR_DISTANCE and stops beyond it. Otherwise it heads toward the
 * parent's aggro target, or toward the parent's move target when the aggro id is negative. A
 * blocked parent, a missing target or a caster out of combat stops the sub-unit through StopUnit.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Views;
using Sirenix.Utilities; using Vector2 = System.Numerics.Vector2;

namespace Battle.Systems
{
    public class SubUnitDOPESpeedSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _moveStateUnits;
        /// <summary>
        /// GetEntities refills this list with a copy of the group each frame, so the loop is not
        /// upset when components change and no new array is allocated.
        /// </summary>
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public SubUnitDOPESpeedSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _moveStateUnits = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleSubUnitDOPE, BattleMatcher.BattleUnitCombatStateMove));

        }
        public void Execute()
        {
            foreach (var unit in _moveStateUnits.GetEntities(_buffer))
            {
                // Sub-units without a parent id are skipped and keep whatever speed they had.
                if (!unit.hasBattleParentUnitDOPEEid)
                {
                    continue;
                }

                var parentEntity = _battleContext.GetEntityWithId(unit.battleParentUnitDOPEEid.Value);

                if (_battleContext.LogicService.IsBtlUnitCCFear(parentEntity))
                {
                    //判斷是否不能移動
                    if (_battleContext.LogicService.IsBtlUnitMoveForbidden(parentEntity))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    //誰在打我
                    var casterEntity = _battleContext.GetEntityWithId((int)parentEntity.battleUnitStatusFear.CastUnitEid);

                    //是否有目標
                    if (!_battleContext.LogicService.IsBtlUnitInCombat(casterEntity))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    // Example: caster at X=15 and sub-unit at X=10 with speed 0 gives a difference
                    // of 5 > 0 with speed >= 0, so speed becomes the negative final move speed and
                    // the sub-unit moves away. When both X values are equal, neither branch fires
                    // and speed is unchanged.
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
                    var targetUnitId = parentEntity.battleUnitAggroEid.Value;

                    // A negative aggro id means there is no aggro target; the move target is used
                    // as a fallback only when the parent has that component.
                    if (targetUnitId < 0 && parentEntity.hasBattleUnitMoveTargetEid)
                    {
                        targetUnitId = parentEntity.battleUnitMoveTargetEid.Value;
                    }

                    //aggrocheck
                    if (targetUnitId < 0)
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    var targetEntity = _battleContext.GetEntityWithId(targetUnitId);

                    if (targetEntity == null)
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    //判斷是否不能移動
                    if (_battleContext.LogicService.IsBtlUnitMoveForbidden(parentEntity))
                    {
                        _battleContext.LogicService.StopUnit(unit);
                        continue;
                    }

                    // Example: target at X=20 and sub-unit at X=12 with speed -3 gives a
                    // difference of 8 > 0 with speed <= 0, so speed becomes the positive final
                    // move speed. Speed is replaced only when its sign disagrees with the target's
                    // side.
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
