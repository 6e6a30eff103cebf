/*
 * Callback for splash attacks on any entity, given a radius and a separate y radius.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleAnySplashAttackListener
{
    void OnBattleAnySplashAttack(BattleEntity entity, ObscuredFloat radius, ObscuredFloat yRadius);
}
