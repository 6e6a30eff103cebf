/*
 * Declares a callback taking a WorldEntity and an account power value as ObscuredLong.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IWorldAnyAccountPowerListener
{
    void OnWorldAnyAccountPower(WorldEntity entity, ObscuredLong value);
}
