/*
 * Adds the attacker's positions to an entity view: a bone's shot point, its foot and its ground.
 */
using UnityEngine;
using Entitas;

public interface IBattleAttackerView : IEntityView
{
    Vector2 GetShotPosition(string boneName);
    Vector2 GetAttackerFootPos();
    Vector2 GetAttackerGroundPos();
}
