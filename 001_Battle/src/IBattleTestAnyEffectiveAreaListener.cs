/*
 * Declares a callback taking a BattleEntity, a Vector2 position and two float radii.
 */
using System.Numerics;
using Entitas;

public interface IBattleTestAnyEffectiveAreaListener
{
    void OnBattleTestAnyEffectiveArea(BattleEntity entity, Vector2 pos, float radius, float yRadius);
}
