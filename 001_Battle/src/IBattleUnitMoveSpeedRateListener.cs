/*
 * Declares a callback taking a BattleEntity and its move-speed rate as ObscuredFloat.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBattleUnitMoveSpeedRateListener
{
    void OnBattleUnitMoveSpeedRate(BattleEntity entity, ObscuredFloat value);
}
