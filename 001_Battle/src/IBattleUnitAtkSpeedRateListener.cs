/*
 * Declares a callback taking a BattleEntity and its attack-speed rate as ObscuredFloat.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBattleUnitAtkSpeedRateListener
{
    void OnBattleUnitAtkSpeedRate(BattleEntity entity, ObscuredFloat value);
}
