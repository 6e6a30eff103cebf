/*
 * Callback told only which entity received the UnitDisarm event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitDisarmListener
{
    void OnBattleEventUnitDisarm(BattleEntity entity);
}
