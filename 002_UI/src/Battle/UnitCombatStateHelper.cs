/*
 * Extension methods that turn a unit along the X axis toward a target or point. The direction
 * flips only when the point lies strictly on the other side, so an equal X keeps the current
 * facing.
 */
using GameEnums;
using System.Numerics;

namespace Battle
{
    static class UnitCombatStateHelper
    {
        public static void UpdateFaceDirTo(this BattleEntity unitE, BattleEntity targetE)
        {
            UpdateFaceDirToPos(unitE, targetE.position.Value);
        }

        public static void UpdateFaceDirToPos(this BattleEntity unitE, Vector2 pos)
        {
            if (pos.X - unitE.position.Value.X > 0
                && unitE.battleFaceDir.Value == DirX.LEFT)
            {
                unitE.ReplaceBattleFaceDir(DirX.RIGHT);
            }
            else if (pos.X - unitE.position.Value.X < 0
                && unitE.battleFaceDir.Value == DirX.RIGHT)
            {
                unitE.ReplaceBattleFaceDir(DirX.LEFT);
            }
        }
    }
}
