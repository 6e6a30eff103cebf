/*
 * Callback for any entity's skill cooltime timer, given its obscured float value.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleDeckAnyTimerSkillCooltimeListener
{
    void OnBattleDeckAnyTimerSkillCooltime(BattleEntity entity, ObscuredFloat value);
}
