/*
 * Callback for penetration attacks on any entity, given the set of hit unit ids.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public interface IBattleAnyPenetrationAttackListener
{
    void OnBattleAnyPenetrationAttack(BattleEntity entity, HashSet<int> hitUnitEIDs);
}
