/*
 * Callback for any global skill finishing, given the skill ID and the team that used it.
 */
using Entitas;
using UnityEngine;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;

public interface IBattleEventAnyGlobalSkillFinishedListener
{
    void OnBattleEventAnyGlobalSkillFinished(BattleEntity entity, string skillID, GameEnums.TeamType team);
}
