/*
 * Declares a callback taking a BattleEntity and a ward duration as ObscuredFloat.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBattleUnitMORIHWAEventWardPlacedListener
{
    void OnBattleUnitMORIHWAEventWardPlaced(BattleEntity entity, ObscuredFloat wardDuration);
}
