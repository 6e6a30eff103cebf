/*
 * Declares a callback taking a WorldEntity and an idle reward time as double.
 */
using Entitas;

public interface IWorldIdleStackAnyIdleRewardTimeListener
{
    void OnWorldIdleStackAnyIdleRewardTime(WorldEntity entity, double value);
}
