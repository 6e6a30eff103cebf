/*
 * Callback for a protector being generated on a unit, given a plain float duration.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitProtectorGenListener
{
    void OnBattleEventUnitProtectorGen(BattleEntity entity, float duration);
}
