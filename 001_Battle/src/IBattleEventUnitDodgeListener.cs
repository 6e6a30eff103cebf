/*
 * Callback told only which entity received the UnitDodge event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitDodgeListener
{
    void OnBattleEventUnitDodge(BattleEntity entity);
}
