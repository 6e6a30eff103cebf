/*
 * Callback for aura changes on any entity, given the AuraComponent fields in their declared order.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleActiveSkillAnyAuraListener
{
    void OnBattleActiveSkillAnyAura(BattleEntity entity, int ownerEID, GameEnums.AuraType type, ObscuredFloat duration, ObscuredFloat radius, string effectSetID);
}
