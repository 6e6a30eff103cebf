/*
 * Callback for any entity's TimerInciEsncEnemySpawnListGen, given its obscured float value.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleAnyTimerInciEsncEnemySpawnListGenListener
{
    void OnBattleAnyTimerInciEsncEnemySpawnListGen(BattleEntity entity, ObscuredFloat value);
}
