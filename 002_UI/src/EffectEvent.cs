/*
 * ScriptableObject asset holding an effect ID with its 2D position and facing direction.
 */
using UnityEngine;

/// <summary>
/// 设计初稿
/// </summary>
public class EffectEvent : ScriptableObject
{
    public Vector2 Position;
    public GameEnums.DirX FaceDir;
    public string EffectID;
}
