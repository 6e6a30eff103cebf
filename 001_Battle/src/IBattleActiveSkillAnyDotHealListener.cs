/*
 * Callback for DotHeal changes on any entity, given owner, effect ID, duration, long tick value,
 * prefab and healer ID.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Battle;

public interface IBattleActiveSkillAnyDotHealListener
{
    void OnBattleActiveSkillAnyDotHeal(BattleEntity entity, int ownerEID, string effectID, ObscuredFloat duration, ObscuredLong dotValue, string effPrefab, string healerUnitID);
}
