/*
 * Callback told only which entity received the UnitMiss event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitMissListener
{
    void OnBattleEventUnitMiss(BattleEntity entity);
}
