/*
 * Callback for a Persevere effect being generated on a unit, given a plain float duration.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitPersevereGenListener
{
    void OnBattleEventUnitPersevereGen(BattleEntity entity, float duration);
}
