/*
 * Callback given an entity and its ParentUnitDOPEEid integer value.
 */
using Entitas;
using UnityEngine;

public interface IBattleParentUnitDOPEEidListener
{
    void OnBattleParentUnitDOPEEid(BattleEntity entity, int value);
}
