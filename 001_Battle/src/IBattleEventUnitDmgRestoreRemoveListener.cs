/*
 * Callback told only which entity's DmgRestore effect was removed; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitDmgRestoreRemoveListener
{
    void OnBattleEventUnitDmgRestoreRemove(BattleEntity entity);
}
