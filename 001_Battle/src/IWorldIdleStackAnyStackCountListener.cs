/*
 * Declares a callback taking a WorldEntity and an int stack count.
 */
using Entitas;

public interface IWorldIdleStackAnyStackCountListener
{
    void OnWorldIdleStackAnyStackCount(WorldEntity entity, int value);
}
