/*
 * Callback told only which entity received the UnitCharm event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitCharmListener
{
    void OnBattleEventUnitCharm(BattleEntity entity);
}
