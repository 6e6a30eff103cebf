/*
 * Callback for a DmgAcc effect being generated on a unit, given a plain float duration.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitDmgAccGenListener
{
    void OnBattleEventUnitDmgAccGen(BattleEntity entity, float duration);
}
