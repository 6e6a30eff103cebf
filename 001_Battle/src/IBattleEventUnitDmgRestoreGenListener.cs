/*
 * Callback for a DmgRestore effect being generated on a unit, given a plain float duration.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitDmgRestoreGenListener
{
    void OnBattleEventUnitDmgRestoreGen(BattleEntity entity, float duration);
}
