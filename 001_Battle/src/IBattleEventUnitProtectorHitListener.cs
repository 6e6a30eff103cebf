/*
 * Callback told only which entity's protector was hit; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitProtectorHitListener
{
    void OnBattleEventUnitProtectorHit(BattleEntity entity);
}
