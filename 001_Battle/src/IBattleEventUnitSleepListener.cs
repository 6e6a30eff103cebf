/*
 * Callback told only which entity received the UnitSleep event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitSleepListener
{
    void OnBattleEventUnitSleep(BattleEntity entity);
}
