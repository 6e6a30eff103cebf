/*
 * Callback for DotRemoveDebuff changes on any entity, given owner, effect ID, duration and prefab.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleActiveSkillAnyDotRemoveDebuffListener
{
    void OnBattleActiveSkillAnyDotRemoveDebuff(BattleEntity entity, int ownerEID, string effectID, ObscuredFloat duration, string effPrefab);
}
