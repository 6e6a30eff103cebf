/*
 * Callback for a follow-fire attack, given whether the target was hit and its position.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public interface IBattleFollowFireAttackListener
{
    void OnBattleFollowFireAttack(BattleEntity entity, ObscuredBool targetHit, Vector2 targetPos);
}
