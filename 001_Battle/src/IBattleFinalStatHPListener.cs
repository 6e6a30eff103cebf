/*
 * Callback given an entity and its final HP stat as an obscured long.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleFinalStatHPListener
{
    void OnBattleFinalStatHP(BattleEntity entity, ObscuredLong value);
}
