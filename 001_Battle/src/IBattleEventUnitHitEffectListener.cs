/*
 * Callback for a unit hit effect, given the critical flag, the hit effect type and a prefab ID.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitHitEffectListener
{
    void OnBattleEventUnitHitEffect(BattleEntity entity, bool isCritical, Battle.UnitHitEffectType hitEffectType, string hitEffectPrefabID);
}
