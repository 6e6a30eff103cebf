/*
 * Each frame, sets the facing of battle units in the combat state, skipping units flagged to
 * disable steering. Feared units turn away from the fear caster while the caster is in combat.
 * Units in slot-point move face their defense slot position and turn Right once fully stopped.
 * Other units face their aggro target, or their move target when the aggro id is negative, but
 * only if that target is targetable. Only the face direction is written; speed is read but never
 * changed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using System.Numerics;
using Sirenix.Utilities;
using Views.Config;
using Vector2 = UnityEngine.Vector2;

namespace Battle.Systems
{
    public class UnitSteeringSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        private IGroup<BattleEntity> _combatStateUnits;
        readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public UnitSteeringSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
			_combatStateUnits = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitStateCombat));
		}

        public void Execute()
        {
            foreach (var e in _combatStateUnits.GetEntities(_buffer))
            {
                if (e.isBattleDisableSteering)
                {
                    continue;
                }

                if (_battleContext.LogicService.IsBtlUnitCCFear(e))
                {
                    //誰打我
                    var casterEntity = _battleContext.GetEntityWithId((int)e.battleUnitStatusFear.CastUnitEid);

                    //輸出的自動轉向
                    if (_battleContext.LogicService.IsBtlUnitInCombat(casterEntity))
                    {
                        if (_battleContext.LogicService.IsBtlUnitInCombat(casterEntity))
                        {
                            // The unit first faces the caster and the result is then flipped, so
                            // it ends facing away from the caster.
                            UnitCombatStateHelper.UpdateFaceDirTo(e, casterEntity);
                            //轉向反轉
                            e.ReplaceBattleFaceDir(e.battleFaceDir.Value == GameEnums.DirX.Left ? GameEnums.DirX.Right : GameEnums.DirX.Left);
                        }
                    }

                }
                //移動至定位轉正
                else if (e.isBattleUnitCombatStateSlotPointMove)
                {
                    // Without a world id the unit cannot be matched to a defense slot, so its
                    // facing is left alone.
                    if (e.hasBattleUnitWorldEid)
                    {
                        var defUnitPosX = BattleDefensePositionSO.GetStaticForBattleName(_battleContext.battleName.Value).DefUnitPosX;

                        var entity = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);
                        // The slot index is the unit's position in the user team's in-field
                        // WorldEids list; it is -1 when the unit is absent, which skips the turn.
                        var worldEid = entity.battleDeckInFieldUnits.WorldEids.IndexOf(e.battleUnitWorldEid.Value);

                        if (worldEid >= 0)
                        {
                            UnitCombatStateHelper.UpdateFaceDirToPos(e, new System.Numerics.Vector2(defUnitPosX[worldEid], 0));

                            //完全停止後才轉向
                            if (e.speed.Value == 0)
                            {
                                e.ReplaceBattleFaceDir(GameEnums.DirX.Right);
                            }
                        }
                    }
                }
                //自動轉向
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
                            // Same-team targets are tested with the ally rule and all other
                            // targets with the opponent rule. A nontargetable target does not
                            // change the unit's facing.
                            if (!(e.battleTeam.Value == targetEntity.battleTeam.Value ? _battleContext.LogicService.IsBtlUnitNontargetableToAlly(targetEntity) : _battleContext.LogicService.IsBtlUnitNontargetableToOpponent(targetEntity)))
                            {
                                UnitCombatStateHelper.UpdateFaceDirTo(e, targetEntity);
                            }
                        }
                    }
                }
            }
        }


    }
}
