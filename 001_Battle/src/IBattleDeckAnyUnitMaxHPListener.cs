/*
 * Callback for any deck unit's maximum HP, passed as an obscured long.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Battle;

public interface IBattleDeckAnyUnitMaxHPListener
{
    void OnBattleDeckAnyUnitMaxHP(BattleEntity entity, ObscuredLong value);
}
