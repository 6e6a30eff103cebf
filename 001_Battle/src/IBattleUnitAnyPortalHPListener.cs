/*
 * Declares a callback taking a BattleEntity and an ObscuredFloat portal HP value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBattleUnitAnyPortalHPListener
{
    void OnBattleUnitAnyPortalHP(BattleEntity entity, ObscuredFloat value);
}
