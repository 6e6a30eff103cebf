/*
 * Callback told only which entity received the UnitShackle event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitShackleListener
{
    void OnBattleEventUnitShackle(BattleEntity entity);
}
