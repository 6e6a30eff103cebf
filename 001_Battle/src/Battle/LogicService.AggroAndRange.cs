/*
 * Decides whether a unit may take a target as its aggro target, whether it must drop one, and
 * whether a target is within attack range. Taking a target needs the same conditions that keeping
 * it needs, plus the unit's combat move state and the target being in range. So a held target that
 * moves out of range is not dropped by that alone.
 */
using System.Numerics;

namespace Battle
{

    public partial class LogicService
    {

        /// <summary>
        /// 是否目标能被选中作为仇恨目标
        /// </summary>
        private bool IsAggroLockable(BattleEntity unitE, BattleEntity aggroE)
        {
            if (aggroE == null || unitE.isBattleUnitStateCombat == false || !IsUnitCombatMoveState(unitE))
            {
                return false;
            }
            if (!IsTargetInAtkRange(unitE, aggroE))
            {
                return false;
            }
            if (!IsBtlUnitInCombat(aggroE) || !IsBtlUnitInCombat(unitE))
            {
                return false;
            }
            // Same team tests targetability to allies, otherwise to opponents.
            if (unitE.battleTeam.Value == aggroE.battleTeam.Value ? IsBtlUnitNontargetableToAlly(aggroE) : IsBtlUnitNontargetableToOpponent(aggroE))
            {
                return false;
            }
            return !IsBtlUnitCCFear(unitE);
        }

        /// <summary>
        /// Returns true when the current aggro target should be released.
        /// </summary>
        private bool IsAggroUnlockable(BattleEntity unitE, BattleEntity aggroE)
        {
            if (aggroE == null || unitE.isBattleUnitStateCombat == false)
            {
                return true;
            }

            if (!IsBtlUnitInCombat(aggroE) || !IsBtlUnitInCombat(unitE))
            {
                return true;
            }

            if (unitE.battleTeam.Value == aggroE.battleTeam.Value ? IsBtlUnitNontargetableToAlly(aggroE) : IsBtlUnitNontargetableToOpponent(aggroE))
            {
                return true;
            }
            // Fear is the last check, so a feared unit releases its target.
            if (!IsBtlUnitCCFear(unitE))
            {
                return false;
            }
            return true;
        }

        public bool IsTargetInAtkRange(BattleEntity unitE, int targetEid)
        {
            BattleEntity tgtE = _currentBattleContext.GetEntityWithId(targetEid);
            // A target that is not in combat counts as out of range.
            if (!IsBtlUnitInCombat(tgtE))
            {
                return false;
            }
            return IsTargetInAtkRange(unitE, tgtE);
        }

        public bool IsTargetInAtkRange(BattleEntity unitE, BattleEntity targetE)
        {
            float unitCenterRadius;
            if (IsActiveSkillTriggered(unitE))
            {
                // Example: with skill aggro range 5 and attack range 3, the radius is 5.
                unitCenterRadius = System.Math.Max((float)unitE.battleGDUnit.GDUnit.skillAggroRange_s, (float)unitE.battleFinalStatAtkRange.Value);
            }
            else
            {
                unitCenterRadius = (float)unitE.battleFinalStatAtkRange.Value;
            }
            return IsTargetInRange(unitE, targetE, unitCenterRadius);
        }

        public bool IsTargetInRange(BattleEntity unitE, BattleEntity targetE, float rangeValue)
        {
            float num = ApplyUnitDistCorrection((float)unitE.battleUnitPropertyRadius.Value + (float)targetE.battleUnitPropertyRadius.Value);
            num += rangeValue;
            // Only the X axis counts, and the comparison is strict, so a distance exactly equal to
            // the limit is out of range.
            float num2 = System.Math.Abs(unitE.position.Value.X - targetE.position.Value.X);
            return num2 < num;
        }

    }
    
}
