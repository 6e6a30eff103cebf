/*
 * Callback told only which entity's DmgAcc effect was removed; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitDmgAccRemoveListener
{
    void OnBattleEventUnitDmgAccRemove(BattleEntity entity);
}
