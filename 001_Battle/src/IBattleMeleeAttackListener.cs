/*
 * Callback told only which entity made a melee attack; no other data.
 */
using Entitas;
using UnityEngine;

public interface IBattleMeleeAttackListener
{
    void OnBattleMeleeAttack(BattleEntity entity);
}
