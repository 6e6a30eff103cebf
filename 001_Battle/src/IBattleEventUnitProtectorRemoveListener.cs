/*
 * Callback told only which entity's protector was removed; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitProtectorRemoveListener
{
    void OnBattleEventUnitProtectorRemove(BattleEntity entity);
}
