/*
 * Callback for any global skill being triggered, given the skill ID and the team that used it.
 */
using Entitas;
using UnityEngine;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;

public interface IBattleEventAnyGlobalSkillTriggeredListener
{
    void OnBattleEventAnyGlobalSkillTriggered(BattleEntity entity, string skillID, GameEnums.TeamType team);
}
