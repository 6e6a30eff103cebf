/*
 * Checks whether a passive effect's target-type filter accepts a unit described by game data, and
 * gathers the passive effect instance entities that apply to a battle unit. The filter compares
 * the unit's Specialty, Region or MonType, or a Region and Specialty pair, against the value that
 * each target type maps to. Target types that have no case accept every unit. Collecting the
 * effects needs no extra state: two index lookups on the current battle context are merged, one by
 * the owning unit's entity id and one by the owning team.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Entitas;
using ZalsaVo;
using GameData.JsonObject;

namespace Battle
{
    public partial class LogicService
    {
        /// <summary>
        /// Each case returns true as soon as its comparison holds, and otherwise breaks out to the
        /// final return false. For example, Center1Archer with a unit whose Region is Colony1 and
        /// Specialty is Ranged gives true, while the same region with Specialty TNK falls through
        /// to false. Any target type without a case, including enum members added later, lands in
        /// default and accepts the unit.
        /// </summary>
        private bool IsPsvEffTargetUnitValid(GameEnums.PsvEffTargetType targetType, GameData.JsonObject.Unit gdTargetUnit)
        {
            switch (targetType)
            {
                // Specialty-only filters ignore Region and MonType. S_SPT maps to FLEX, S_TNK to
                // TNK and ArcherUnit to Ranged.
                case GameEnums.PsvEffTargetType.S_SPT:
                    if (gdTargetUnit.Specialty == GameEnums.Specialty.FLEX)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.S_TNK:
                    if (gdTargetUnit.Specialty == GameEnums.Specialty.TNK)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.ArcherUnit:
                    if (gdTargetUnit.Specialty == GameEnums.Specialty.Ranged)
                        return true;
                    break;
                // Region-only filters ignore Specialty. The mapping is RegionL2A to Colony1,
                // RegionL2B to Colony2, RegionR2A to Colony1R, RegionR2B to Colony2R, RegionL3 to
                // Center1, RegionL4 to Center2 and RegionR4 to Center2R.
                case GameEnums.PsvEffTargetType.RegionL2AUnit:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony1)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.RegionL2BUnit:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony2)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.RegionR2AUnit:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony1R)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.RegionR2BUnit:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony2R)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.RegionL3Unit:
                    if (gdTargetUnit.Region == GameEnums.Region.Center1)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.RegionL4Unit:
                    if (gdTargetUnit.Region == GameEnums.Region.Center2)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.RegionR4Unit:
                    if (gdTargetUnit.Region == GameEnums.Region.Center2R)
                        return true;
                    break;
                // Combined filters need both fields to match. Each region group has a FLEX
                // (Supporter), TNK (Blocker) and Ranged (Archer) variant. Center1 maps to Colony1,
                // Center2 to Colony1R, Middle1 to Colony2, Middle2 to Colony2R, Center3 to
                // Center1, Middle3 to Center2 and Center4 to Center2R.
                case GameEnums.PsvEffTargetType.Center1Supporter:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony1 && gdTargetUnit.Specialty == GameEnums.Specialty.FLEX)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center1Blocker:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony1 && gdTargetUnit.Specialty == GameEnums.Specialty.TNK)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center1Archer:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony1 && gdTargetUnit.Specialty == GameEnums.Specialty.Ranged)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center2Supporter:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony1R && gdTargetUnit.Specialty == GameEnums.Specialty.FLEX)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center2Blocker:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony1R && gdTargetUnit.Specialty == GameEnums.Specialty.TNK)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center2Archer:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony1R && gdTargetUnit.Specialty == GameEnums.Specialty.Ranged)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle1Supporter:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony2 && gdTargetUnit.Specialty == GameEnums.Specialty.FLEX)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle1Blocker:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony2 && gdTargetUnit.Specialty == GameEnums.Specialty.TNK)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle1Archer:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony2 && gdTargetUnit.Specialty == GameEnums.Specialty.Ranged)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle2Supporter:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony2R && gdTargetUnit.Specialty == GameEnums.Specialty.FLEX)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle2Blocker:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony2R && gdTargetUnit.Specialty == GameEnums.Specialty.TNK)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle2Archer:
                    if (gdTargetUnit.Region == GameEnums.Region.Colony2R && gdTargetUnit.Specialty == GameEnums.Specialty.Ranged)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center3Supporter:
                    if (gdTargetUnit.Region == GameEnums.Region.Center1 && gdTargetUnit.Specialty == GameEnums.Specialty.FLEX)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center3Blocker:
                    if (gdTargetUnit.Region == GameEnums.Region.Center1 && gdTargetUnit.Specialty == GameEnums.Specialty.TNK)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center3Archer:
                    if (gdTargetUnit.Region == GameEnums.Region.Center1 && gdTargetUnit.Specialty == GameEnums.Specialty.Ranged)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle3Supporter:
                    if (gdTargetUnit.Region == GameEnums.Region.Center2 && gdTargetUnit.Specialty == GameEnums.Specialty.FLEX)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle3Blocker:
                    if (gdTargetUnit.Region == GameEnums.Region.Center2 && gdTargetUnit.Specialty == GameEnums.Specialty.TNK)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Middle3Archer:
                    if (gdTargetUnit.Region == GameEnums.Region.Center2 && gdTargetUnit.Specialty == GameEnums.Specialty.Ranged)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center4Supporter:
                    if (gdTargetUnit.Region == GameEnums.Region.Center2R && gdTargetUnit.Specialty == GameEnums.Specialty.FLEX)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center4Blocker:
                    if (gdTargetUnit.Region == GameEnums.Region.Center2R && gdTargetUnit.Specialty == GameEnums.Specialty.TNK)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.Center4Archer:
                    if (gdTargetUnit.Region == GameEnums.Region.Center2R && gdTargetUnit.Specialty == GameEnums.Specialty.Ranged)
                        return true;
                    break;
                // Monster filters check only MonType. M_NORMAL maps to Monster1, MonsterNest to
                // MonsterNest1 and M_ELITE to Boss2.
                case GameEnums.PsvEffTargetType.M_NORMAL:
                    if (gdTargetUnit.MonType == GameEnums.MonType.Monster1)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.MonsterNest:
                    if (gdTargetUnit.MonType == GameEnums.MonType.MonsterNest1)
                        return true;
                    break;
                case GameEnums.PsvEffTargetType.M_ELITE:
                    if (gdTargetUnit.MonType == GameEnums.MonType.Boss2)
                        return true;
                    break;
                // Returning true here makes an unhandled target type a pass-all filter rather than
                // a reject.
                default:
                    return true;
            }
            // Reached only when a listed case's comparison failed. Default never gets here because
            // it returns directly.
            return false;
        }

        /// <summary>
        /// Convenience overload that reads Value from the entity's id and battleTeam components and
        /// delegates to the id and team overload. The entity therefore needs both components.
        /// </summary>
        public List<BattleEntity> GetPsvEffInstEsForUnit(BattleEntity unitE)
        {
            return GetPsvEffInstEsForUnit(unitE.id.Value, unitE.battleTeam.Value);
        }

        /// <summary>
        /// Builds one list holding effects owned by the unit itself followed by effects owned by
        /// its whole team. No duplicate removal is done, so an entity returned by both lookups
        /// would appear twice. Callers that iterate the result apply unit-owned effects before
        /// team-owned ones.
        /// </summary>
        public List<BattleEntity> GetPsvEffInstEsForUnit(int unitEid, GameEnums.TeamType team)
        {
            // ToList copies the index lookup result into a new list. AddRange and any caller
            // changes therefore work on this list and do not touch the context's index.
            List<BattleEntity> result = _currentBattleContext.GetEntitiesWithBattleUnitPassiveEffectOwnerEid(unitEid).ToList();
            // Appends team-scoped effects after the unit-scoped ones. Every unit of the team gets
            // the same team entries, so a unit with no effects of its own still receives them.
            result.AddRange(_currentBattleContext.GetEntitiesWithBattleUnitPassiveEffectOwnerPartyTeam(team).ToList());
            return result;
        }
    }
}
