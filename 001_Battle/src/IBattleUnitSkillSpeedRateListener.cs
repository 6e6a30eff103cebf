/*
 * Declares a callback taking a BattleEntity and its skill-speed rate as ObscuredFloat.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBattleUnitSkillSpeedRateListener
{
    void OnBattleUnitSkillSpeedRate(BattleEntity entity, ObscuredFloat value);
}
