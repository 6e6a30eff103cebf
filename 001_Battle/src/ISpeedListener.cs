/*
 * Declares a callback taking a BattleEntity and a speed value as ObscuredFloat.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface ISpeedListener
{
    void OnSpeed(BattleEntity entity, ObscuredFloat value);
}
