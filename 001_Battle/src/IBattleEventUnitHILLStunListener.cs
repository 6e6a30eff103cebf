/*
 * Callback told only which entity received the UnitHILLStun event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitHILLStunListener
{
    void OnBattleEventUnitHILLStun(BattleEntity entity);
}
