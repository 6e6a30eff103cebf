/*
 * Callback told only which entity received the UnitAirborne event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitAirborneListener
{
    void OnBattleEventUnitAirborne(BattleEntity entity);
}
