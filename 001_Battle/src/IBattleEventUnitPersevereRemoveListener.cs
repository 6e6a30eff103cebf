/*
 * Callback told only which entity's Persevere effect was removed; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitPersevereRemoveListener
{
    void OnBattleEventUnitPersevereRemove(BattleEntity entity);
}
