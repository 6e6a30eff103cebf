/*
 * Declares a callback taking a BattleManagerEntity and a time limit as ObscuredFloat.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBtlMgrAnyTimeLimitListener
{
    void OnBtlMgrAnyTimeLimit(BattleManagerEntity entity, ObscuredFloat value);
}
