/*
 * Callback told only which entity received the UnitCurse event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitCurseListener
{
    void OnBattleEventUnitCurse(BattleEntity entity);
}
