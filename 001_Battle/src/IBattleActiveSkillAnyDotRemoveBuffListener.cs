/*
 * Callback for DotRemoveBuff changes on any entity, given owner, effect ID, duration and prefab.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Battle;

public interface IBattleActiveSkillAnyDotRemoveBuffListener
{
    void OnBattleActiveSkillAnyDotRemoveBuff(BattleEntity entity, int ownerEID, string effectID, ObscuredFloat duration, string effPrefab);
}
