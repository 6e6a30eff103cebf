/*
 * Declares a callback taking a BattleEntity and the GameEnums.DispelType that occurred.
 */
using Entitas;

public interface IBattleViewDispelHappenedListener
{
    void OnBattleViewDispelHappened(BattleEntity entity, GameEnums.DispelType type);
}
