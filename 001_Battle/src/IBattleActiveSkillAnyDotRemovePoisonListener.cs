/*
 * Callback for DotRemovePoison changes on any entity, given owner, effect ID, duration and prefab.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Battle;

public interface IBattleActiveSkillAnyDotRemovePoisonListener
{
    void OnBattleActiveSkillAnyDotRemovePoison(BattleEntity entity, int ownerEID, string effectID, ObscuredFloat duration, string effPrefab);
}
