/*
 * Callback for a curve-fire attack on an entity, given the flying time.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleCurveFireAttackListener
{
    void OnBattleCurveFireAttack(BattleEntity entity, ObscuredFloat flyingTime);
}
