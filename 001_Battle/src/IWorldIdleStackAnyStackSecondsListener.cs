/*
 * Declares a callback taking a WorldEntity and stack seconds as double.
 */
using Entitas;

public interface IWorldIdleStackAnyStackSecondsListener
{
    void OnWorldIdleStackAnyStackSeconds(WorldEntity entity, double value);
}
