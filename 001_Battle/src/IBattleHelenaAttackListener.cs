/*
 * Callback for a Helena attack on an entity, given its order as an obscured int.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public interface IBattleHelenaAttackListener
{
    void OnBattleHelenaAttack(BattleEntity entity, ObscuredInt order);
}
