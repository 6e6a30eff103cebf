/*
 * Callback for an assassin move, with positions given as System.Numerics Vector2, not Unity's
 * type.
 */
using Entitas;
using System.Numerics;
using Battle;

public interface IBattleEventUnitAssassinMovedListener
{
    void OnBattleEventUnitAssassinMoved(BattleEntity entity, Vector2 fromPos, Vector2 toPos);
}
