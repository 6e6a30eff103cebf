/*
 * Each frame, sets the facing of sub-units whose parent unit is in combat, choosing the direction
 * from the parent's state but turning the sub-unit. When the parent is feared, the sub-unit turns
 * away from the fear caster. A sub-unit in slot-point move faces its defense slot and then turns
 * Right once fully stopped. Otherwise it faces the parent's aggro target, or the parent's move
 * target as a fallback, but only when that target is targetable. A sub-unit whose parent is not in
 * combat keeps its facing.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Sirenix.Utilities;
using Views.Config;
using Vector2 = System.Numerics.Vector2;

namespace Battle.Systems
{
    public class SubUnitDOPESteeringSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _combatStateUnits;
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public SubUnitDOPESteeringSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
			_combatStateUnits = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleSubUnitDOPE, BattleMatcher.BattleUnitStateCombat));
		}

        public void Execute()
        {
            foreach (var subUnitEntity in _combatStateUnits.GetEntities(_buffer))
            {

                var e = _battleContext.GetEntityWithId(subUnitEntity.battleParentUnitDOPEEid.Value);

                if (_battleContext.LogicService.IsBtlUnitInCombat(e))
                {
                    if (_battleContext.LogicService.IsBtlUnitCCFear(e))
                    {
                        //誰打我
                        var casterEntity = _battleContext.GetEntityWithId((int)e.battleUnitStatusFear.CastUnitEid);

                        //輸出的自動轉向
                        if (_battleContext.LogicService.IsBtlUnitInCombat(casterEntity))
                        {
                            if (_battleContext.LogicService.IsBtlUnitInCombat(casterEntity))
                            {
                                // The sub-unit first faces the caster and the result is then
                                // flipped, so it ends facing away; the flip relies on this order.
                                UnitCombatStateHelper.UpdateFaceDirTo(subUnitEntity, casterEntity);
                                //轉向反轉
                                subUnitEntity.ReplaceBattleFaceDir(subUnitEntity.battleFaceDir.Value == GameEnums.DirX.Left ? GameEnums.DirX.Right : GameEnums.DirX.Left);
                            }
                        }
                    }
                    //移動至定位轉正
                    else if (subUnitEntity.isBattleUnitCombatStateSlotPointMove)
                    {
                        // DefUnitPosX holds one X value per defense slot for the current battle
                        // name. The slot index is the parent's position in the user team's
                        // in-field WorldEids list.
                        var defUnitPosX = BattleDefensePositionSO.GetStaticForBattleName(_battleContext.battleName.Value).DefUnitPosX;

                        var entity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
                        var worldEid = entity.battleDeckInFieldUnits.WorldEids.IndexOf(e.battleUnitWorldEid.Value);

                        // IndexOf gives -1 when the parent's world id is not in the in-field list,
                        // and the facing is then left unchanged.
                        if (worldEid >= 0)
                        {
                            UnitCombatStateHelper.UpdateFaceDirToPos(subUnitEntity, new Vector2(defUnitPosX[worldEid], 0));

                            //完全停止後才轉向
                            if (subUnitEntity.speed.Value == 0)
                            {
                                subUnitEntity.ReplaceBattleFaceDir(GameEnums.DirX.Right);
                            }
                        }
                    }
                    else
                    {
                        var targetUnitId = e.battleUnitAggroEid.Value;

                        if (targetUnitId < 0 && e.hasBattleUnitMoveTargetEid)
                        {
                            targetUnitId = e.battleUnitMoveTargetEid.Value;
                        }

                        if (targetUnitId >= 0)
                        {
                            var targetEntity = _battleContext.GetEntityWithId(targetUnitId);

                            //自動轉向
                            if (targetEntity != null)
                            {
                                // A target on the sub-unit's own team is tested with the ally
                                // rule, and any other target with the opponent rule. Facing
                                // changes only when the target passes that rule.
                                if (!(subUnitEntity.battleTeam.Value == targetEntity.battleTeam.Value ? _battleContext.LogicService.IsBtlUnitNontargetableToAlly(targetEntity) : _battleContext.LogicService.IsBtlUnitNontargetableToOpponent(targetEntity)))
                                {
                                    UnitCombatStateHelper.UpdateFaceDirTo(subUnitEntity, targetEntity);
                                }
                            }
                        }
                    }
                }
            }
        }


    }
}
