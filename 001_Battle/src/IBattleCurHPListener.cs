/*
 * Callback given an entity and its current HP as an obscured long.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleCurHPListener
{
    void OnBattleCurHP(BattleEntity entity, ObscuredLong value);
}
