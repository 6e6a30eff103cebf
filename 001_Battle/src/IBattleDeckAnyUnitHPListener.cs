/*
 * Callback for any deck unit's HP value, passed as an obscured long.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleDeckAnyUnitHPListener
{
    void OnBattleDeckAnyUnitHP(BattleEntity entity, ObscuredLong value);
}
