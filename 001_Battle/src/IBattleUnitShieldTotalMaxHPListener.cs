/*
 * Declares a callback taking a BattleEntity and its total maximum shield HP as ObscuredLong.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBattleUnitShieldTotalMaxHPListener
{
    void OnBattleUnitShieldTotalMaxHP(BattleEntity entity, ObscuredLong value);
}
