/*
 * Callback told only which entity received the UnitGrabbed event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitGrabbedListener
{
    void OnBattleEventUnitGrabbed(BattleEntity entity);
}
