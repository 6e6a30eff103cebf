/*
 * Callback for BEATRICE anchor shot-to-hit interpolation, given shot and hit positions, their
 * offsets, missile speed and shot-hit rate speed.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleBEATRICEAnchorShotHitInterpolateListener
{
    void OnBattleBEATRICEAnchorShotHitInterpolate(BattleEntity entity, Vector2 shotPos, Vector2 hitPos, Vector2 shotPosDiff, Vector2 hitPosDiff, ObscuredFloat missileSpeed, ObscuredFloat shotHitRateSpeed);
}
