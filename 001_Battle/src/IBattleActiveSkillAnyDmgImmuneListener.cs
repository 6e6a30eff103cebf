/*
 * Callback for DmgImmune changes on any entity, given the owner, immune stat, duration and prefab.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleActiveSkillAnyDmgImmuneListener
{
    void OnBattleActiveSkillAnyDmgImmune(BattleEntity entity, int ownerEID, GameEnums.StatTypeEnum immuneStat, ObscuredFloat duration, string effPrefab);
}
