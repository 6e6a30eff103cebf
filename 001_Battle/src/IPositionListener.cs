/*
 * Declares a callback taking a BattleEntity and its new Vector2 position.
 */
using System.Numerics;
using Entitas;

public interface IPositionListener
{
    void OnPosition(BattleEntity entity, Vector2 value);
}
