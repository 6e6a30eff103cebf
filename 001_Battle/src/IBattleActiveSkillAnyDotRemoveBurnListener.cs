/*
 * Callback for DotRemoveBurn changes on any entity, given owner, effect ID, duration and prefab.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleActiveSkillAnyDotRemoveBurnListener
{
    void OnBattleActiveSkillAnyDotRemoveBurn(BattleEntity entity, int ownerEID, string effectID, ObscuredFloat duration, string effPrefab);
}
