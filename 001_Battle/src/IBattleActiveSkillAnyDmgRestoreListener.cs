/*
 * Callback for DmgRestore changes on any entity, given the owner, obscured effect ID, value,
 * duration and prefab.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Battle;

public interface IBattleActiveSkillAnyDmgRestoreListener
{
    void OnBattleActiveSkillAnyDmgRestore(BattleEntity entity, int ownerEID, ObscuredString effectID, ObscuredFloat value, ObscuredFloat duration, string effPrefab);
}
