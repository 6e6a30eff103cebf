/*
 * Callback for a curve-fire heal on an entity, given the flying time.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleCurveFireHealListener
{
    void OnBattleCurveFireHeal(BattleEntity entity, ObscuredFloat flyingTime);
}
