/*
 * Callback for a missile result, given three obscured flags: critical, shield hit and skill.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public interface IBattleMissileResultListener
{
    void OnBattleMissileResult(BattleEntity entity, ObscuredBool isCritical, ObscuredBool isHitShield, ObscuredBool isSkill);
}
