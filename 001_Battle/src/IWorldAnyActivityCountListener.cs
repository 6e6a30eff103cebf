/*
 * Declares a callback taking a WorldEntity and an activity count as long.
 */
using Entitas;

public interface IWorldAnyActivityCountListener
{
    void OnWorldAnyActivityCount(WorldEntity entity, long value);
}
