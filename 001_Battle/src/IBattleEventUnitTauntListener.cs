/*
 * Callback told only which entity received the UnitTaunt event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitTauntListener
{
    void OnBattleEventUnitTaunt(BattleEntity entity);
}
