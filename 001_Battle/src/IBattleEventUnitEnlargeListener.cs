/*
 * Callback told only which entity received the UnitEnlarge event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitEnlargeListener
{
    void OnBattleEventUnitEnlarge(BattleEntity entity);
}
