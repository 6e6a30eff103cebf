using UnityEngine;
using Entitas;

public interface IBattleMissileView : IEntityView
{
    /// <summary>
    /// Missile view needs: a target anchor, a spin speed, an angle update from a direction vector
    /// and an effect path.
    /// </summary>
    Vector2 GetMissileTargetAnchor();
    float   GetMissileSpinSpeed();
    void    UpdateMissileAngle(Vector2 vDir);
    void    SetEffectPath(string path);
}
