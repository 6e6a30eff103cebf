/*
 * Declares a callback taking a BattleEntity and its total current shield HP as ObscuredLong.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBattleUnitShieldTotalCurHPListener
{
    void OnBattleUnitShieldTotalCurHP(BattleEntity entity, ObscuredLong value);
}
