/*
 * Callback for any entity's join cooltime timer, given its obscured float value.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleDeckAnyTimerJoinCooltimeListener
{
    void OnBattleDeckAnyTimerJoinCooltime(BattleEntity entity, ObscuredFloat value);
}
