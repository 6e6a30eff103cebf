/*
 * Callback for a drop-fire attack on an entity, given the flying time.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleDropFireAttackListener
{
    void OnBattleDropFireAttack(BattleEntity entity, ObscuredFloat flyingTime);
}
