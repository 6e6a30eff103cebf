/*
 * Callback told only which entity received the UnitPuppet event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitPuppetListener
{
    void OnBattleEventUnitPuppet(BattleEntity entity);
}
