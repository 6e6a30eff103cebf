/*
 * Callback told only which entity received the UnitStun event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitStunListener
{
    void OnBattleEventUnitStun(BattleEntity entity);
}
