/*
 * Callback for any user's global join cooltime timer, given its obscured float value.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleDeckAnyUserTimerGlobalJoinCooltimeListener
{
    void OnBattleDeckAnyUserTimerGlobalJoinCooltime(BattleEntity entity, ObscuredFloat value);
}
