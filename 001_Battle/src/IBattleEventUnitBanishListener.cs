/*
 * Callback told only which entity received the UnitBanish event; no other data.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleEventUnitBanishListener
{
    void OnBattleEventUnitBanish(BattleEntity entity);
}
