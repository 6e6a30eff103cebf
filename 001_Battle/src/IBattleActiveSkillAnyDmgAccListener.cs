/*
 * Callback for DmgAcc changes on any entity, given the owner, obscured effect ID, value, duration
 * and prefab.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Battle;

public interface IBattleActiveSkillAnyDmgAccListener
{
    void OnBattleActiveSkillAnyDmgAcc(BattleEntity entity, int ownerEID, ObscuredString effectID, ObscuredFloat value, ObscuredFloat duration, string effPrefab);
}
