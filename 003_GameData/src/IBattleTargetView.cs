using UnityEngine;
using Entitas;

/// <summary>
/// Adds target geometry to an entity view: a point for an anchor, its centre, foot and ground, its
/// size, and whether it is active.
/// </summary>
public interface IBattleTargetView : IEntityView
{
    Vector2 GetTargetLoc(Vector2 targetAnchor);
    Vector2 GetTargetCenter();

    Vector2 GetTargetFootPos();
    Vector2 GetTargetGroundPos();

    float   GetTargetHeight();
    float   GetTargetWidth();
    bool    IsTargetActive();
}
