/*
 * Declares a callback taking a BattleEntity and the GameEnums.RecoveryType that occurred.
 */
using Entitas;

public interface IBattleViewRecoveryHappenedListener
{
    void OnBattleViewRecoveryHappened(BattleEntity entity, GameEnums.RecoveryType type);
}
