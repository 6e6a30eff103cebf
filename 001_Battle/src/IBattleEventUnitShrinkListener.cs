/*
 * Callback told only which entity received the UnitShrink event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitShrinkListener
{
    void OnBattleEventUnitShrink(BattleEntity entity);
}
